using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using MelroVel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace STF101.Interop.Reports.Standard
{
    // Não é ComVisible porque será herdado pelos relatórios específicos
    public class ReportBase
    {
        Application? _excelApplicationInstance;
        Workbook? _wb;

        public ReportBase(ExcelIO xlIo)
        {
            // A null ExcelIO leaves the application null, and the later null-forgiving uses will
            // then throw.
            _excelApplicationInstance = xlIo?.ExcelApplicationInstance;
        }

        protected ReportBase()
        {
        }

        public ReportBase(ExcelModel model)
            : this(model?.XlIo)
        {
            Model = model;
        }

        /// <summary>The model whose inputs and results the report shows.</summary>
        public ExcelModel Model { get; }

        /// <summary>Cell C7 of the report sheet, where the report's content starts (null without a sheet).</summary>
        protected Range c7;

        protected void CreateExcelObjects(string shname)
        {
            c7 = GetReportSheet(shname)?.Range["C7"];
        }

        /// <summary>Shows the report sheet.</summary>
        public void Open()
        {
            c7?.Worksheet.Activate();
        }

        public virtual void Create(bool replace = false)
        {
            // No-op
        }

        public Worksheet? GetReportSheet(string shname, bool replace = false)
        {
            // reuse sheet 
            var st = _excelApplicationInstance!.ActiveWorkbook.Sheets;
            // Every visible sheet checked before a match is hidden, so reusing an existing sheet
            // still hides the sheets that come before it. The last visible sheet stays visible.
            int visibleSheets = VisibleSheetCount(st);
            foreach (Worksheet? s in st)
            {
                if (s is null)
                {
                    continue;
                }
                if (s.Name == shname)
                {
                    s.Visible = XlSheetVisibility.xlSheetVisible;
                    return s;
                }
                else if (s.Visible == XlSheetVisibility.xlSheetVisible && visibleSheets > 1)
                {
                    s.Visible = XlSheetVisibility.xlSheetHidden;
                    visibleSheets--;
                }
            }

            // or/and create new sheet by using __template: "Plot_Parameter" sheet as a template for the new sheet
            _wb = GetTemplateBook(); // thows if not found
            if (_wb is null)
            {
                return null;
            }
            Worksheet templateSheet = _wb.Sheets["Plot_Parameter"];
            // Copying after the last sheet makes the new sheet last, which the next lookup relies
            // on.
            templateSheet.Copy(Type.Missing, st[st.Count]); // after last sheet
            // The template is closed right after copying, so later calls open it again.
            _wb.Close();

            // ourSheet: last sheet
            Worksheet os = st[st.Count];
            try
            {
                // Renaming fails for a duplicate or invalid sheet name; the copied sheet is then
                // left in place under its default name.
                os.Name = shname;
            }
            catch (Exception ex)
            {
                GlobalLogging.Log.Error($"Cannot create sheet '{shname}': {ex}");
                return null;
            }
            return os;
        }

        private static int VisibleSheetCount(Sheets st)
        {
            int n = 0;
            foreach (Worksheet? w in st)
            {
                if (w is not null && w.Visible == XlSheetVisibility.xlSheetVisible)
                {
                    n++;
                }
            }
            return n;
        }

        private string? GetTemplatePath()
        {
            return SysService.GetTemplatePath();
        }

        private Workbook? GetTemplateBook()
        {
            Workbook? __wb = null;
            var xlApp = _excelApplicationInstance!;
            // Lookup and opening only run for a real COM Excel instance; otherwise null is
            // returned.
            if (Marshal.IsComObject(xlApp))
            {
                foreach (Workbook? wb in xlApp.Workbooks)
                {
                    if (wb is null)
                    {
                        continue;
                    }
                    if (wb.Name == "__template")
                    {
                        __wb = wb;
                        break;
                    }
                }

                if (__wb is null)
                {
                    String? tpath = GetTemplatePath();
                    if (tpath is not null)
                    {
                        // The template file name is fixed and joined to the configured directory
                        // with a backslash.
                        if (File.Exists(tpath + "\\__template.xlsx"))
                        {
                            try
                            {
                                __wb = xlApp.Workbooks.Open(tpath + "\\__template.xlsx");
                            }
                            catch (Exception e)
                            {
                                GlobalLogging.Log.Error("Failed to open template workbook. Error message: " + e.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Template file is not found.");
                        }
                    }
                }
            }
            return __wb;
        }
    }
}

// Stand-in for Excel (the host program), which can't be had here: a plain in-memory workbook model with only the
// members that ExcelBridge and the ST-F101 add-in call. It is not Excel: no formulas, no file formats, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlMousePointer { xlDefault = -4143, xlWait = 2 }

    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }

    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);

    public delegate void WorkbookEvents_SheetChangeEventHandler(object Sh, Range Target);

    public delegate void WorkbookEvents_SheetDeactivateEventHandler(object Sh);

    public delegate void WorkbookEvents_SheetBeforeDeleteEventHandler(object Sh);

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public bool ScreenUpdating { get; set; } = true;

        public bool EnableEvents { get; set; } = true;

        public XlMousePointer Cursor { get; set; } = XlMousePointer.xlDefault;

        public Workbooks Workbooks { get; }

        public Workbook ActiveWorkbook { get; internal set; }

        public dynamic ActiveSheet => ActiveWorkbook?.ActiveSheet;

        public object Selection { get; set; }

        /// <summary>The workbook's macros by name; the host that opens the workbook registers them.</summary>
        public Dictionary<string, Func<object[], object>> Macros { get; } =
            new Dictionary<string, Func<object[], object>>(StringComparer.OrdinalIgnoreCase);

        public object Run(object Macro, params object[] Args)
        {
            if (Macro is string name && Macros.TryGetValue(name, out var macro))
            {
                return macro(Args);
            }
            throw new COMException($"Cannot run the macro '{Macro}'. The macro may not be available in this workbook.");
        }

        /// <summary>A defined name (active sheet's, then the workbook's) or an address on the active sheet.</summary>
        public dynamic Evaluate(object Name)
        {
            return ActiveWorkbook?.ActiveSheet?.Evaluate(Name);
        }
    }

    public class Workbooks : IEnumerable<Workbook>
    {
        private readonly Application _application;
        private readonly List<Workbook> _books = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        public int Count => _books.Count;

        /// <summary>A new, empty workbook with one sheet, which becomes the active workbook.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new Workbook(_application, Template as string ?? "Book" + (_books.Count + 1));
            book.Sheets.Add();
            _books.Add(book);
            _application.ActiveWorkbook = book;
            return book;
        }

        /// <summary>The stand-in reads no file format: it opens an existing file as an empty workbook of that name.</summary>
        public Workbook Open(string Filename)
        {
            if (!System.IO.File.Exists(Filename))
            {
                throw new COMException($"'{Filename}' could not be found.");
            }
            return Add(System.IO.Path.GetFileName(Filename));
        }

        internal void Remove(Workbook book)
        {
            _books.Remove(book);
            if (_application.ActiveWorkbook == book)
            {
                _application.ActiveWorkbook = _books.LastOrDefault();
            }
        }

        public IEnumerator<Workbook> GetEnumerator() => _books.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Workbook
    {
        internal Workbook(Application application, string name)
        {
            Application = application;
            Name = name;
            Sheets = new Sheets(this);
            Names = new Names(this, null);
        }

        public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;
        public event WorkbookEvents_SheetChangeEventHandler SheetChange;
        public event WorkbookEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event WorkbookEvents_SheetBeforeDeleteEventHandler SheetBeforeDelete;

        public Application Application { get; }

        public string Name { get; }

        public Sheets Sheets { get; }

        public Sheets Worksheets => Sheets;

        public Names Names { get; }

        public Worksheet ActiveSheet { get; internal set; }

        /// <summary>
        /// SaveChanges, Filename and RouteWorkbook are ignored and nothing is ever saved, whereas
        /// Excel saves the workbook first when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            bool cancel = false;
            // BeforeClose is raised even while EnableEvents is false, unlike Excel, which raises
            // no workbook events while events are disabled.
            BeforeClose?.Invoke(ref cancel);
            if (!cancel)
            {
                Application.Workbooks.Remove(this);
            }
        }

        internal void OnSheetChange(Worksheet sheet, Range target)
        {
            if (Application.EnableEvents)
            {
                SheetChange?.Invoke(sheet, target);
            }
        }

        internal void OnSheetDeactivate(Worksheet sheet)
        {
            if (Application.EnableEvents)
            {
                SheetDeactivate?.Invoke(sheet);
            }
        }

        internal void OnSheetBeforeDelete(Worksheet sheet)
        {
            if (Application.EnableEvents)
            {
                SheetBeforeDelete?.Invoke(sheet);
            }
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook _book;
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        internal Sheets(Workbook book)
        {
            _book = book;
        }

        public int Count => Items.Count;

        /// <summary>By name or by 1-based position.</summary>
        public Worksheet this[object Index]
        {
            get
            {
                var sheet = Index is string name
                    ? Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase))
                    : Items.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
                return sheet ?? throw new COMException($"Subscript out of range: sheet '{Index}'.");
            }
        }

        /// <summary>A new sheet after the given one (or at the end), which becomes the active sheet.</summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Count and Type are ignored and exactly one worksheet is added; with neither Before
            // nor After the sheet goes to the end, whereas Excel inserts it before the active
            // sheet.
            int number = Items.Count + 1;
            while (Items.Any(s => s.Name == "Sheet" + number)) number++;
            var sheet = new Worksheet(_book, "Sheet" + number);
            Insert(sheet, Before as Worksheet, After as Worksheet);
            sheet.Activate();
            return sheet;
        }

        internal void Insert(Worksheet sheet, Worksheet before, Worksheet after)
        {
            int at = before != null ? Items.IndexOf(before) : after != null ? Items.IndexOf(after) + 1 : Items.Count;
            Items.Insert(at, sheet);
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}

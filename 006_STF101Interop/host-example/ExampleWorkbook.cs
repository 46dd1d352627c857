/*
 * Builds an Excel workbook laid out the way the add-in's constants expect and registers the macros
 * the add-in calls back into. Create first defines every main-sheet name, then writes the Inputs
 * values through those names. It then adds the case and report sheets with their named blocks and
 * makes the main sheet active. The registered macros all work on that main sheet and address cells
 * by name, some through a small JSON object with Name and Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json.Linq;
using STF101.Interop.Constants;

namespace STF101.HostExample
{
    /// <summary>
    /// Does Excel's part for the add-in: the workbook that the add-in's constants describe, with a valid input set on
    /// the main sheet, the case sheets and the report sheets, and the workbook macros the add-in runs.
    /// </summary>
    public static class ExampleWorkbook
    {
        /// <summary>A valid input set: 323.9 x 15.9 mm X65 line pipe at 100 m water depth.</summary>
        public static readonly Dictionary<string, object> Inputs = new Dictionary<string, object>
        {
            [MAINSHEET.STEELDIAMETER] = 323.9, [MAINSHEET.STEELDIAMETERINPUTOPTION] = "OutsideDiameterOD",
            [MAINSHEET.STEELWALLTHICKNESSNOMINAL] = 15.9, [MAINSHEET.STEELWALLTHICKNESSFABRICATIONTOLERANCE] = 1.0,
            [MAINSHEET.STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION] = "StandardAPI", [MAINSHEET.EROSIONALLOWANCE] = 0.0,
            [MAINSHEET.STEELWALLTHICKNESSCORROSIONALLOWANCE] = 0.0, [MAINSHEET.OUTOFROUNDNESS] = 1.0, [MAINSHEET.GIRTHWELDFACTOR] = 1.0,
            [MAINSHEET.MATERIALCLASS] = "Steel", [MAINSHEET.SMYS] = 450.0, [MAINSHEET.SMTS] = 535.0, [MAINSHEET.TEMPERATURE] = 20.0,
            [MAINSHEET.EMODULUS] = 207000.0, [MAINSHEET.POISSONSRATIO] = 0.3, [MAINSHEET.MAXYIELDTOTENSILERATIO] = 0.93,
            [MAINSHEET.MANUFACTURINGPROCESS] = "Other", [MAINSHEET.FABRICATIONFACTOR] = 1.0, [MAINSHEET.MATERIALHASLUDERPLATEAU] = "No",
            [MAINSHEET.SUPPLEMENTARYREQUIREMENTU] = "No", [MAINSHEET.LINERENABLED] = "No", [MAINSHEET.LINERTYPE] = "None",
            [MAINSHEET.INCIDENTALTODESIGNPRESSURERATIO] = 1.1, [MAINSHEET.WATERDEPTH] = 100.0, [MAINSHEET.MASSDENSITYEXTERNAL] = 1025.0,
            [MAINSHEET.ARRESTORENABLED] = "No",
            [MAINSHEET.PRESSUREINTERNALOPERATION] = 150.0, [MAINSHEET.REFERENCEDEPTHOPERATION] = 0.0, [MAINSHEET.MASSDENSITYINTERNALOPERATION] = 200.0,
            [MAINSHEET.PRESSUREINTERNALTEST] = 190.0, [MAINSHEET.REFERENCEDEPTHTEST] = 0.0, [MAINSHEET.MASSDENSITYINTERNALTEST] = 1025.0,
            [MAINSHEET.BURSTSAFETYCLASSOPERATION] = "Medium",
            [MAINSHEET.COLLAPSELOADCONDITION] = "Empty", [MAINSHEET.COLLAPSESAFETYCLASS] = "Medium",
            [MAINSHEET.PROPBUCKLINGLOADCONDITION] = "Empty", [MAINSHEET.PROPBUCKLINGSAFETYCLASS] = "Medium",
            [MAINSHEET.LCCLOADCONDITION] = "Empty", [MAINSHEET.LCCSAFETYCLASS] = "Medium",
            [MAINSHEET.DCCLOADCONDITION] = "Empty", [MAINSHEET.DCCSAFETYCLASS] = "Medium",
            [MAINSHEET.MOMENTINPUTOPTION] = "Elastic", [MAINSHEET.MOMENTFUNCTIONAL] = 100.0, [MAINSHEET.MOMENTENVIRONMENTAL] = 20.0,
            [MAINSHEET.LOADEFFECTFACTORMOMENT] = 1.0, [MAINSHEET.FORCEINPUTOPTION] = "Effective", [MAINSHEET.FORCEFUNCTIONAL] = 200.0,
            [MAINSHEET.FORCEENVIRONMENTAL] = 50.0, [MAINSHEET.LOADEFFECTFACTORFORCE] = 1.0, [MAINSHEET.STRAININPUTOPTION] = "NonReturnStrain",
            [MAINSHEET.STRAINFUNCTIONAL] = 0.1, [MAINSHEET.STRAINENVIRONMENTAL] = 0.05, [MAINSHEET.LOADEFFECTFACTORSTRAIN] = 1.0,
        };

        /// <summary>
        /// Each type holds a static SHNAME field with its sheet name, and further static string
        /// fields that each name one block of results on that sheet.
        /// </summary>
        private static readonly Type[] Reports = { typeof(BURSTREPORT), typeof(CPBREPORT), typeof(LCCREPORT), typeof(DCCREPORT) };

        /// <summary>Builds the workbook in a new Excel and registers its macros; the main sheet is active.</summary>
        public static Workbook Create()
        {
            var excel = new Application();
            var book = excel.Workbooks.Add("STF101.xlsm");
            // Sheets are numbered from 1, so the first sheet of the new workbook becomes the main
            // sheet.
            Worksheet main = book.Sheets[1];
            main.Name = MAINSHEET.SHNAME;
            // The names must exist before the inputs are written, because the loop below addresses
            // each cell by its name.
            foreach (var name in STF101.Constants.MainSheetLayout)
                book.Names.Add(name.Key, $"={MAINSHEET.SHNAME}!{name.Value}");
            foreach (var input in Inputs)
                main.Range[input.Key].Value2 = input.Value;
            book.Sheets.Add().Name = CASES.TEMPLATESHEETNAME;
            book.Sheets.Add().Name = STF101.Constants.SHEET_CASE;
            foreach (var report in Reports)
            {
                // SHNAME is a static field, so it is read with a null target.
                string sheet = (string)report.GetField("SHNAME").GetValue(null);
                book.Sheets.Add().Name = sheet;
                // Each remaining field names a ten-cell block in column C, one block under another
                // from row 10: the first field gets C10:C19 and the second C20:C29, in the order
                // GetFields returns them.
                int row = 10;
                foreach (var field in report.GetFields().Where(f => f.Name != "SHNAME"))
                {
                    // The sheet name is quoted so that names with spaces still give a valid
                    // reference.
                    book.Names.Add((string)field.GetValue(null), $"='{sheet}'!$C${row}:$C${row + 9}");
                    row += 10;
                }
            }
            // Sheets.Add leaves the new sheet active, so the main sheet is made active again at
            // the end.
            main.Activate();

            // These two macros write their first argument to a fixed main-sheet cell, which
            // Program reads back after CalculateAll.
            excel.Macros[STF101.Constants.Macros.WRITE_ASSEMBLY_VERSION] = args => main.Range[MAINSHEET.ASSEMBLYVERSION].Value2 = args[0];
            excel.Macros[STF101.Constants.Macros.WRITE_LICENCE_STATUS] = args => main.Range[MAINSHEET.LICENCESTATUS].Value2 = args[0];
            // The argument is JSON with Name and Value. The value is written as text, and the
            // value of the assignment is the macro's result.
            excel.Macros[STF101.Constants.Macros.WRITE_CELL_VALUE] = args =>
            {
                var cell = JObject.Parse((string)args[0]);
                return main.Range[(string)cell["Name"]].Value2 = (string)cell["Value"];
            };
            excel.Macros[STF101.Constants.Macros.WRITE_NEW_CELL_COMMENT] = args =>
            {
                var cell = JObject.Parse((string)args[0]);
                return main.Range[(string)cell["Name"]].AddComment((string)cell["Value"]);
            };
            excel.Macros[STF101.Constants.Macros.CLEAR_CELL_COMMENT] = args =>
            {
                // A cell with no comment is left as it is, and the macro always returns null.
                main.Range[(string)JObject.Parse((string)args[0])["Name"]].Comment?.Delete();
                return null;
            };
            return book;
        }
    }
}

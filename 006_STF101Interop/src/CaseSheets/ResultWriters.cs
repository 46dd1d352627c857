/*
 * Copies a finished calculation's results onto the report worksheets. StandardModels takes the
 * worksheet that the given cell lies on and picks a block of writes by that sheet's tab name, so
 * the report sheets' SHNAME constants must match the tabs exactly. Each write goes through Write,
 * which lays a list of values down one named range, one cell per row. CodeCheck and Status turn a
 * utilisation or a check outcome into the text shown beside the numbers. The lined and clad report
 * classes call LinedModels and CladModels with the same two arguments after creating their sheet.
 */
using System;

using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

using STF101.Interop.Constants;
using STF101.Interop.Reports.Clad;
using STF101.Interop.Reports.Lined;
using STF101.Models;
using STF101.Models.Interfaces.ResultInterfaces;

namespace STF101.Interop.CaseSheets
{
    public static class ResultWriters
    {
        /// <summary>
        /// Writes the results of the report sheet that column lies on into that sheet's result ranges.
        /// </summary>
        public static void StandardModels(Range column, ISTF101Results results)
        {
            // Only the cell's worksheet is used; the cell's own position plays no part in where
            // results land.
            var sheet = column.Worksheet;
            // A plain cast, so a results object of any other ISTF101Results type throws
            // InvalidCastException before anything is written.
            var r = (ResultData)results;
            // The switch compares tab names exactly and case-sensitively; a sheet whose name
            // matches none of the four cases gets no writes and no error.
            switch (sheet.Name)
            {
                case BURSTREPORT.SHNAME:
                    // Values go down the range in argument order, so the named range's rows must
                    // follow this same order: here five cells, from local incidental pressure to
                    // the operational minimum wall thickness.
                    Write(sheet, BURSTREPORT.OPERATIONALRESULTS, r.Burst.LocalIncidentalPressure, r.Burst.ExternalPressure,
                        r.Burst.PressureContainmentResistance, r.Burst.UtilisationOperation, r.Burst.WallThicknessMinimumOperation);
                    Write(sheet, BURSTREPORT.TESTRESULTS, r.Burst.LocalTestPressure, r.Burst.ExternalPressure, r.Burst.UtilisationTest,
                        r.Burst.WallThicknessMinimumTest, r.Burst.MinimumSystemTestPressure, r.Burst.MinimumMillTestPressure);
                    Write(sheet, BURSTREPORT.OPERATIONALCODECHECK, CodeCheck(r.Burst.UtilisationOperation));
                    Write(sheet, BURSTREPORT.TESTCODECHECK, CodeCheck(r.Burst.UtilisationTest));
                    // The operational and test status cells show the same text, since both come
                    // from the single burst check result.
                    Write(sheet, BURSTREPORT.OPERATIONALSTATUS, Status(r.Burst));
                    Write(sheet, BURSTREPORT.TESTSTATUS, Status(r.Burst));
                    break;
                case CPBREPORT.SHNAME:
                    Write(sheet, CPBREPORT.COLLAPSERESULTS, r.Collapse.ExternalPressure, r.Collapse.ElasticCollapsePressure,
                        r.Collapse.PlasticCollapsePressure, r.Collapse.CollapsePressure, r.Collapse.Utilisation, r.Collapse.WallThicknessMinimumRequired);
                    Write(sheet, CPBREPORT.COLLAPSECODECHECK, CodeCheck(r.Collapse.Utilisation));
                    Write(sheet, CPBREPORT.COLLAPSESTATUS, Status(r.Collapse));
                    Write(sheet, CPBREPORT.PROPBUCKLINGRESULTS, r.PropagatingBuckling.ExternalPressure, r.PropagatingBuckling.PropagationPressure,
                        r.PropagatingBuckling.Utilisation, r.PropagatingBuckling.WallThicknessMinimumRequired, r.PropagatingBuckling.ArrestorMinimumDepth);
                    Write(sheet, CPBREPORT.PROPBUCKLINGCODECHECK, CodeCheck(r.PropagatingBuckling.Utilisation));
                    Write(sheet, CPBREPORT.PROPBUCKLINGSTATUS, Status(r.PropagatingBuckling));
                    Write(sheet, CPBREPORT.ARRESTORRESULTS, r.PropagatingBuckling.CrossoverPressure, r.PropagatingBuckling.ArrestorUtilisation);
                    Write(sheet, CPBREPORT.ARRESTORSTATUS, CodeCheck(r.PropagatingBuckling.ArrestorUtilisation));
                    break;
                case LCCREPORT.SHNAME:
                    Write(sheet, LCCREPORT.RESULTSA, r.LoadEffect.DesignLoadA, r.LoadEffect.UtilisationA);
                    Write(sheet, LCCREPORT.RESULTSB, r.LoadEffect.DesignLoadB, r.LoadEffect.UtilisationB);
                    Write(sheet, LCCREPORT.COMMONRESULTS1, r.LoadEffect.LocalPressureDifference);
                    // The flag is true only for a strictly positive pressure difference, so a
                    // difference of exactly 0 maps the same way as a negative one.
                    Write(sheet, LCCREPORT.INTERNALOVERPRESSURE, Parsers.MapOverpressureText(r.LoadEffect.LocalPressureDifference > 0));
                    Write(sheet, LCCREPORT.COMMONRESULTS2, r.LoadEffect.Utilisation, r.LoadEffect.WallThicknessMinimumRequired);
                    Write(sheet, LCCREPORT.CODECHECKA, CodeCheck(r.LoadEffect.UtilisationA));
                    Write(sheet, LCCREPORT.CODECHECKB, CodeCheck(r.LoadEffect.UtilisationB));
                    Write(sheet, LCCREPORT.CODESTATUSA, Status(r.LoadEffect));
                    Write(sheet, LCCREPORT.CODESTATUSB, Status(r.LoadEffect));
                    break;
                case DCCREPORT.SHNAME:
                    Write(sheet, DCCREPORT.COMPRESSIVESTRAINA, r.DC.DesignLoadA, r.DC.UtilisationA);
                    Write(sheet, DCCREPORT.COMPRESSIVESTRAINB, r.DC.DesignLoadB, r.DC.UtilisationB);
                    Write(sheet, DCCREPORT.COMMONRESULTS1, r.DC.LocalPressureDifference);
                    Write(sheet, DCCREPORT.INTERNALOVERPRESSURE, Parsers.MapOverpressureText(r.DC.LocalPressureDifference > 0));
                    Write(sheet, DCCREPORT.COMMONRESULTS2, r.DC.Utilisation, r.DC.WallThicknessMinimumRequired);
                    Write(sheet, DCCREPORT.CODECHECKA, CodeCheck(r.DC.UtilisationA));
                    Write(sheet, DCCREPORT.CODECHECKB, CodeCheck(r.DC.UtilisationB));
                    Write(sheet, DCCREPORT.CODESTATUSA, Status(r.DC));
                    Write(sheet, DCCREPORT.CODESTATUSB, Status(r.DC));
                    break;
            }
        }

        /// <summary>Writes the values down the named range on the sheet, one a cell.</summary>
        internal static void Write(Worksheet sheet, string name, params object[] values)
        {
            // An n-by-1 array makes Excel fill a vertical block in one assignment; for three
            // values the array is 3 rows by 1 column.
            var column = new object[values.Length, 1];
            for (int i = 0; i < values.Length; i++)
                column[i, 0] = values[i];
            sheet.Range[name].Value2 = column;
        }

        /// <summary>
        /// Null means no utilisation and gives NA; exactly 1.0 still passes as OK, while 1.02 or
        /// NaN gives NOT OK because the comparison is false.
        /// </summary>
        private static string CodeCheck(double? utilisation) => utilisation == null ? "NA" : utilisation <= 1 ? "OK" : "NOT OK";

        /// <summary>
        /// An error wins over success, so a failed check shows its own message even when Success is
        /// also set.
        /// </summary>
        private static string Status(CheckResult result) => result.Error ? result.Message : result.Success ? "Calculated" : "Not calculated";

        public static void LinedModels(Range column, ISTF101Results results)
        {
        }

        
        public static void CladModels(Range column, ISTF101Results results)
        {
        }
    }
}

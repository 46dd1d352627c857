/*
 * Tests for ExcelAdapter that run against a workbook built by ExampleWorkbook.Create. Each test
 * reads and writes cells on the main sheet by named range, then checks the adapter's Inputs, its
 * Results and the cells it writes back. xUnit builds a new instance for every test, so each test
 * gets its own workbook and adapter. The constructor connects the adapter before any test body
 * runs. Everything else depends on that connection, because it binds Inputs to the cells and
 * writes the version and licence status.
 */
using Microsoft.Office.Interop.Excel;
using STF101.HostExample;
using STF101.Interop;
using STF101.Interop.Constants;
using Xunit;

namespace PET.Tests.STF101
{
    /// <summary>The add-in in the example workbook on the Excel stand-in, without a licence (the server always refuses).</summary>
    public class ExcelAdapterTests
    {
        /// <summary>
        /// Created per test instance, so cell writes made by one test never reach another.
        /// </summary>
        private readonly Workbook _book = ExampleWorkbook.Create();
        private readonly ExcelAdapter _adapter = new ExcelAdapter();
        private readonly Worksheet _main;

        public ExcelAdapterTests()
        {
            var book = _book;
            // The workbook goes through a local because ConnectExcel takes it by ref; any workbook
            // it assigns back reaches only that local, while _main is taken from _book.
            _adapter.ConnectExcel(ref book);
            _main = _book.Sheets[MAINSHEET.SHNAME];
        }

        /// <summary>
        /// Value2 of an empty cell comes back as null, which is what the Assert.Null checks on
        /// cleared results rely on.
        /// </summary>
        private object Cell(string name) => _main.Range[name].Value2;

        [Fact]
        public void TheStartWritesTheVersionAndThatTheLicenceServerRefused()
        {
            // Connecting alone is enough to write both the version and the licence status; no
            // check has run yet.
            Assert.Equal(global::STF101.Constants.Version.STF101.Get(), Cell(MAINSHEET.ASSEMBLYVERSION));
            Assert.Equal("Server unavailable", Cell(MAINSHEET.LICENCESTATUS));
            Assert.Contains("STF101", _adapter.LicenceStatus);
        }

        [Fact]
        public void WithoutALicenceRunDesignCalculatesNothing()
        {
            // A value is put in a result cell first, so the Null assertion below shows that the
            // unlicensed runs still empty the result cells.
            _main.Range[MAINSHEET.BURSTUTILISATIONFACTOR].Value2 = 0.5;

            _adapter.RunDesign();
            _adapter.RunLoadInteraction();

            Assert.Null(Cell(MAINSHEET.BURSTUTILISATIONFACTOR));
            // The status moves from "Server unavailable", set at connection, to "Licence invalid"
            // once a run is refused.
            Assert.Equal("Licence invalid", Cell(MAINSHEET.LICENCESTATUS));
            Assert.Null(_adapter.Results.AppResults.DesignStatus);
            Assert.False(_adapter.Results.Burst.Success || _adapter.Results.LoadEffect.Success);
        }

        [Fact]
        public void TheModelIsBoundToTheWorkbookCells()
        {
            // These values come from the example workbook, read through the adapter's bound
            // Inputs.
            Assert.Equal(323.9, _adapter.Inputs.SteelDiameter);
            Assert.Equal(450, _adapter.Inputs.SMYS);
            Assert.Equal(global::STF101.MaterialClass.Steel, _adapter.Inputs.MaterialClass);
            Assert.False(_adapter.Inputs.SupplementaryRequirementU);

            // Cells are written after connecting and with no further call, so the next assertion
            // shows that Inputs reads the cells live.
            _main.Range[MAINSHEET.STEELWALLTHICKNESSNOMINAL].Value2 = 20.6;
            _main.Range[MAINSHEET.BURSTSAFETYCLASSOPERATION].Value2 = "High";

            Assert.Equal(20.6, _adapter.Inputs.SteelWallThicknessNominal);
            _adapter.CalculateBurst();
            Assert.True(_adapter.Results.Burst.Success);
            Assert.True(_adapter.Results.Burst.UtilisationOperation < 0.4268, "a thicker wall in a higher safety class");
        }

        [Fact]
        public void TheInputsAreBoundOnTheMainSheetWhicheverSheetShowsAtTheStart()
        {
            var book = ExampleWorkbook.Create();
            ((Worksheet)book.Sheets[BURSTREPORT.SHNAME]).Activate();
            var adapter = new ExcelAdapter();
            adapter.ConnectExcel(ref book);
            Worksheet main = book.Sheets[MAINSHEET.SHNAME];

            main.Range[MAINSHEET.STEELWALLTHICKNESSNOMINAL].Value2 = 20.6;

            Assert.Equal(323.9, adapter.Inputs.SteelDiameter);
            Assert.Equal(450, adapter.Inputs.SMYS);
            Assert.Equal(20.6, adapter.Inputs.SteelWallThicknessNominal);
        }

        [Fact]
        public void EachCheckWritesItsResultsToTheMainSheetAndItsReport()
        {
            // CalculateBurst reports CalcStatus.Run when the calculation goes ahead.
            Assert.Equal(global::STF101.Models.CalcStatus.Run, _adapter.CalculateBurst());
            _adapter.CalculateCollapse();
            _adapter.CalculatePropBuckling();
            _adapter.CalculateLcc();
            _adapter.CalculateDcc();

            var results = _adapter.Results;
            // The system test governs burst as in the pipe wall model test: 0.4561.
            Assert.Equal(0.4561, (double)Cell(MAINSHEET.BURSTUTILISATIONFACTOR), 3);
            Assert.Equal(results.Burst.WallThicknessMinimumRequired, Cell(MAINSHEET.BURSTWALLTHICKNESSMINIMUMREQUIRED));
            Assert.Equal(results.Collapse.Utilisation, Cell(MAINSHEET.COLLAPSEUTILISATIONFACTOR));
            Assert.Equal(results.PropagatingBuckling.Utilisation, Cell(MAINSHEET.PROPBUCKLINGUTILISATIONFACTOR));
            Assert.Equal(results.LoadEffect.Utilisation, Cell(MAINSHEET.LCCUTILISATIONFACTOR));
            Assert.Equal(results.DC.Utilisation, Cell(MAINSHEET.DCCUTILISATIONFACTOR));
            Assert.Equal("Calculated", Cell(MAINSHEET.STATUSDCCCALCULATIONS));
            Assert.Equal(results.PropagatingBuckling.ArrestorMinimumDepth, Cell(MAINSHEET.ARRESTORMINDEPTHREQ));

            Worksheet burstReport = _book.Sheets[BURSTREPORT.SHNAME];
            // Indexing a Range is one-based and walks the cells of the named block, so [4] is its
            // fourth cell.
            Assert.Equal(results.Burst.UtilisationOperation, burstReport.Range[BURSTREPORT.OPERATIONALRESULTS][4].Value2);
            Assert.Equal("OK", burstReport.Range[BURSTREPORT.TESTCODECHECK][1].Value2);
            Worksheet dccReport = _book.Sheets[DCCREPORT.SHNAME];
            Assert.Equal(results.DC.UtilisationA, dccReport.Range[DCCREPORT.COMPRESSIVESTRAINA][2].Value2);
            // DCC ran last, and its report is left as the active sheet.
            Assert.Same(dccReport, _book.ActiveSheet);
        }

        [Fact]
        public void AnInvalidInputStopsTheLoadInteractionWhateverTheLastResults()
        {
            _adapter.CalculateLoadInteraction();
            // The first run passes, so the later status proves that a bad input overrides an
            // earlier pass rather than keeping it.
            Assert.Equal("Passed", _adapter.Results.AppResults.LoadInteractionStatus);

            _main.Range[MAINSHEET.MASSDENSITYEXTERNAL].Value2 = null;
            _adapter.CalculateLoadInteraction();

            Assert.Equal("Can't Calculate", _adapter.Results.AppResults.LoadInteractionStatus);
        }

        [Fact]
        public void ValidationFlagsAnOutOfRangeInputOnItsCell()
        {
            // D/t = 323.9 / 7 = 46 is above 45: a warning, written to the validation message cell.
            _main.Range[MAINSHEET.STEELWALLTHICKNESSNOMINAL].Value2 = 7.0;
            // ValidateAll still returns true when only warnings are raised.
            Assert.True(_adapter.ValidateAll());
            // The message cell is found through the address that MainSheetLayout gives for this
            // name, not through the name alone.
            string message = (string)Cell(STF101CellOf(MAINSHEET.MESSAGEINPUTVALIDATION));
            Assert.StartsWith("Input validation passed with warnings", message);
            Assert.Contains("SteelWallThicknessNominal (warning)", message);

            _main.Range[MAINSHEET.SMYS].Value2 = 50.0;
            // RunValidation is called on the Inputs directly, bypassing the adapter, and gives
            // per-input status by property name.
            var result = _adapter.Inputs.RunValidation(true);

            Assert.True(result.status("SMYS"));
            // InputRangeName maps the property name "SMYS" back to the main sheet's range name.
            Assert.Equal(MAINSHEET.SMYS, global::STF101.Constants.InputRangeName("SMYS"));
        }

        private static string STF101CellOf(string name) => global::STF101.Constants.MainSheetLayout[name];

        [Fact]
        public void TheGirthWeldFactorFollowsDOverT()
        {
            // Setting t = D / 40 = 8.0975 mm makes D/t exactly 40, the middle of the linear part.
            _main.Range[MAINSHEET.STEELWALLTHICKNESSNOMINAL].Value2 = 323.9 / 40;

            double factor = _adapter.CalculateGirthWeldFactor();

            // 1.0 up to D/t = 20, 0.6 from 60: at D/t = 40, 1 - 0.4 * 20 / 40 = 0.8.
            Assert.Equal(0.8, factor, 10);
            // The factor is written both to its cell and into Inputs.GirthWeldFactor.
            Assert.Equal(0.8, (double)Cell(MAINSHEET.GIRTHWELDFACTOR), 10);
            Assert.Equal(0.8, _adapter.Inputs.GirthWeldFactor.Value, 10);
        }

        [Fact]
        public void ClearResultsEmptiesTheResultCells()
        {
            _adapter.CalculateBurst();
            _adapter.CalculatePropBuckling();
            _adapter.CalculateLcc();
            // These NotNull checks make sure the cells were filled, so the Null checks after
            // ClearResults have something to prove.
            Assert.NotNull(Cell(MAINSHEET.LCCUTILISATIONFACTOR));
            Assert.NotNull(Cell(MAINSHEET.ARRESTORMINDEPTHREQ));

            // Clearing reaches status cells, test-pressure minimums and arrestor cells as well as
            // utilisations, and also resets the in-memory Burst result.
            _adapter.ClearResults();

            Assert.Null(Cell(MAINSHEET.BURSTUTILISATIONFACTOR));
            Assert.Null(Cell(MAINSHEET.LCCWALLTHICKNESSMINIMUMREQUIRED));
            Assert.Null(Cell(MAINSHEET.STATUSBURSTCALCULATIONS));
            Assert.Null(Cell(MAINSHEET.STATUSLCCCALCULATIONS));
            Assert.Null(Cell(MAINSHEET.BURSTPRESSURESYSTEMTESTMINIMUM));
            Assert.Null(Cell(MAINSHEET.BURSTPRESSUREMILLTESTMINIMUM));
            Assert.Null(Cell(MAINSHEET.ARRESTORUTILISATION));
            Assert.Null(Cell(MAINSHEET.ARRESTORMINDEPTHREQ));
            Assert.False(_adapter.Results.Burst.Success);
        }
    }
}

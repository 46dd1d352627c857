/*
 * Runs each engineering model on the project that TwoSectionProject.Open sets up in the
 * constructor, which xUnit calls again for each test. The usual chain is a ReadInput step that
 * fills a static input-data class, a CommonFunctions check that reports through the shared _error
 * and _warning strings, and then Calculate, whose results are read from ref arrays, the static
 * input-data classes or Data.ResultsData. Because the models share static state such as
 * Data.ProfileIndex and those input-data classes, several tests set the section on screen or clear
 * results first, and some run a model twice to show that a result does not depend on that shared
 * state.
 */
using System;
using PET.EngineeringModels.Calculations;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;
using Xunit;

namespace PET.Tests.Models
{
    /// <summary>One test per engineering check, each chained as its view model chains it.</summary>
    public class EngineeringChecksTests
    {
        /// <summary>
        /// Both are passed by ref to the checks and models; an empty _error after a step means that
        /// step reported no error.
        /// </summary>
        private string _error = "", _warning = "";

        public EngineeringChecksTests()
        {
            TwoSectionProject.Open();
        }

        [Fact]
        public void F101BurstUtilisationAndMinimumThicknessFollowFromThePipe()
        {
            FENVARIOModel.FENVARIO_ReadInput();
            CommonFunctions.CheckFenvarioInput(ref _error, ref _warning);
            Assert.Equal("", _error);
            var utility = new double[8];
            var thRequired = new string[8];
            // Each of the eight flags selects one check, whose results land at the same index of
            // utility and thRequired.
            var flags = new[] { true, true, true, true, true, true, true, true };

            Assert.Equal("", new FENVARIOModel().Calculate(flags, ref utility, ref thRequired, ref _warning));

            // p_d = 150e5 * 1.1 + 9.81 * 200 * 100 - 9.81 * 1025 * 100 = 15.69 MPa; t1 = 15.9 - 1.0 = 14.9 mm;
            // f_cb = min(0.96 * 450, 0.96 * 535 / 1.15) = 432 MPa; p_b = 2 * 14.9 / 309 * 432 * 2 / sqrt(3) = 48.11 MPa;
            // U = 15.69 / (48.11 / (1.15 * 1.138)) = 0.4268, and U = 1 at t1 = 6.53 mm, so t = 7.53 mm.
            Assert.Equal(0.4268, utility[0], 3);
            // The required thickness comes back as text with two decimals.
            Assert.Equal("7.53", thRequired[0]);
            // Every other check must give a utilisation that is not zero and at most 1.
            for (int i = 1; i < 8; i++)
            {
                Assert.InRange(utility[i], 0.01, 1.0);
            }
        }

        [Fact]
        public void F101LoadCombinationChecksAnEmptyPipeUnderTheWaterPressureAlone()
        {
            // Zeroing the four empty-pipe load values on every section leaves the water pressure
            // as the only load, which must still give a small non-zero utilisation.
            foreach (var section in Data.StoredData.Profile)
            {
                section.MfEmpty = section.MeEmpty = section.SfEmpty = section.SeEmpty = 0;
            }
            FENVARIOModel.FENVARIO_ReadInput();
            var utility = new double[8];
            var thRequired = new string[8];

            // Only the fifth flag is set, and only utility[4] is asserted.
            new FENVARIOModel().Calculate(new[] { false, false, false, false, true, false, false, false }, ref utility, ref thRequired, ref _warning);

            Assert.InRange(utility[4], 0.001, 1.0);
        }

        [Fact]
        public void WeightAndVolumeGivesTheSteelMassPerMetre()
        {
            double[] result = new double[36], resultTotal = new double[10];
            Data.ResultsData.WeightAndVolumeResultData = new WeightAndVolumeResultData();

            new WeightAndVolumeModel().Calculate("Mass [kg/m]", "N/m", ref result, ref resultTotal, ref _error, ref _warning);

            // pi / 4 * (0.3239^2 - 0.2921^2) * 7850 = 120.8 kg/m
            Assert.Equal("", _error);
            Assert.Equal(120.8, result[0], 1);
            Assert.Equal(0, Data.ProfileIndex);

            // A negative density on the second section is still reported, so the model reads every
            // section, yet Data.ProfileIndex must be back at 0 both after the successful run and
            // after the failing one.
            Data.StoredData.Profile[1].SteelMassDensity = -1;
            new WeightAndVolumeModel().Calculate("Mass [kg/m]", "N/m", ref result, ref resultTotal, ref _error, ref _warning);
            Assert.Contains("Steel density < 0.", _error);
            Assert.Equal(0, Data.ProfileIndex);
        }

        [Fact]
        public void WeightAndVolumeTakesABlankWaterAbsorptionAsNone()
        {
            double[] result = new double[36], resultTotal = new double[10];
            Data.ResultsData.WeightAndVolumeResultData = new WeightAndVolumeResultData();
            // A null WaterAbsPercent on every section must make ConcrWater 0 and leave the steel
            // mass at 120.8 kg/m.
            Data.StoredData.Profile.ForEach(section => section.WaterAbsPercent = null);

            new WeightAndVolumeModel().Calculate("Mass [kg/m]", "N/m", ref result, ref resultTotal, ref _error, ref _warning);

            Assert.Equal("", _error);
            Assert.Equal(0, WeightAndVolumeInputData.ConcrWater);
            Assert.Equal(120.8, result[0], 1);
        }

        [Fact]
        public void EndExpansionIsTheSameWhicheverSectionIsOnScreen()
        {
            // Puts the given section on screen, clears earlier results and reads input for that
            // section alone; it returns the anchor length and the two end expansions at index 1,
            // of which the assert message takes [1,0] as the system test and [1,1] as operation.
            double[] RunWithSectionOnScreen(int page)
            {
                Data.ProfileIndex = page;
                ExpansionModel.CleanResults();
                ExpansionModel.Expansion_ReadInput(page, page, ref _error, ref _warning);
                CommonFunctions.Expansion_CheckInput(ref _error, ref _warning);
                Assert.Equal("", _error);
                Assert.Equal("", new ExpansionModel().Calculate(page, ref _error, ref _warning));
                Assert.Equal("", _error);
                return new[] { ExpansionInputData.DAnchorLength[1, 0], ExpansionInputData.DEndExpansion[1, 0], ExpansionInputData.DEndExpansion[1, 1] };
            }

            var first = RunWithSectionOnScreen(0);
            var second = RunWithSectionOnScreen(1);

            // The anchor length must lie between 1 and 15000, operation must expand more than the
            // system test, and running with the second section on screen must give exactly the
            // same three values.
            Assert.InRange(first[0], 1, 15000);
            Assert.True(first[2] > first[1] && first[1] > 0, "operation expands more than the system test");
            Assert.Equal(first, second);
        }

        [Fact]
        public void EndExpansionIsTheSameWhereverThePipeIsSectioned()
        {
            // Moves the boundary between the two sections to kp and gives the second section a
            // 15.9 thickness, the figure in the F101 trace, and a lay tension of 100, so only
            // where the pipe is split changes between calls.
            double EndExpansionWithSectionsEndingAt(double kp)
            {
                Data.StoredData.Profile[0].KPEnd = Data.StoredData.Profile[1].KpStart = kp;
                Data.StoredData.Profile[1].ThicknessNom = 15.9;
                Data.StoredData.Profile[1].LayTension = 100;
                // Results are cleared each time so the second call cannot reuse those of the
                // first; the two end expansions must agree to nine decimals.
                ExpansionModel.CleanResults();
                Assert.Equal("", new ExpansionModel().Calculate(0, ref _error, ref _warning));
                return ExpansionInputData.DEndExpansion[1, 1];
            }

            // The anchor lies inside the first section at KP 10, and beyond it at KP 0.1.
            Assert.Equal(EndExpansionWithSectionsEndingAt(10), EndExpansionWithSectionsEndingAt(0.1), 9);
        }

        [Fact]
        public void UpheavalBucklingReportsTheOperatingTemperature()
        {
            UpheavalBucklingModel.UpHeavalBuckling_ReadInput(ref _error);
            CommonFunctions.UpHeavalBuckling_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);
            double[] uRatio = new double[3], up = new double[3], down = new double[3], height = new double[3], length = new double[3],
                temperature = new double[3], pressure = new double[3], imperfection = new double[3];

            new UpheavalBucklingModel().Calculate(ref uRatio, ref up, ref down, ref height, ref length, ref temperature, ref pressure,
                ref imperfection, ref _warning);

            Assert.InRange(uRatio[2], 0.01, 1.0);
            // Only the third slot, the operating case, carries a temperature; the first two report
            // 0.
            Assert.Equal(new double[] { 0, 0, 60 }, Data.ResultsData.UpheavalBucklingReportData.Temperature);
        }

        [Fact]
        public void OnBottomStabilityNeedsTenPercentOfTheBuoyancyToSink()
        {
            StabilityRPF109Model.Stability_RPF109_ReadInput(ref _error, false, 0);
            CommonFunctions.Stability_RPF109_CheckInput(ref _error, ref _warning, 0);
            Assert.Equal("", _error);

            Assert.Equal("", new StabilityRPF109Model().Calculate(ref _error, ref _warning, 0));

            // Outer diameter 0.3239 + 2 * 0.003 + 2 * 0.040 = 0.4099 m; buoyancy 1025 * 9.81 * pi / 4 * 0.4099^2 = 1326.9 N/m.
            Assert.Equal("", _error);
            // ReqWeightStability[2] is ten percent of that buoyancy, 132.69 N/m; index 0 is the
            // requirement the utilisation divides into and the one the report stores as
            // Req10DWeight.
            Assert.Equal(132.69, StabilityRPF109InputData.ReqWeightStability[2], 1);
            Assert.Equal(StabilityRPF109InputData.PipeSubmWeight / StabilityRPF109InputData.ReqWeightStability[0],
                StabilityRPF109InputData.URatioStability[0], 6);
            Assert.Equal(StabilityRPF109InputData.ReqWeightStability[0], Data.ResultsData.StabilityReportData.Req10DWeight);
        }

        [Fact]
        public void FreeSpanAllowsLongerStaticThanDynamicSpans()
        {
            // Reads F101 input with the given section on screen, then always runs free span for
            // the second section, so two calls differ only in which section the last F101 read
            // used.
            double[] RunForSecondSection(int f101InputReadFor)
            {
                Data.ProfileIndex = f101InputReadFor;
                FENVARIOModel.FENVARIO_ReadInput();
                Data.ProfileIndex = 1;
                FreeSpanModel.FreeSpan_ReadInput(ref _error, false, 1);
                CommonFunctions.FreeSpan_CheckInput(ref _error, ref _warning, 1);
                Assert.Equal("", _error);
                new FreeSpanModel().Calculate(ref _error, ref _warning, 1);
                // Clone copies the static array so the second run cannot change the first result.
                return (double[])FreeSpanInputData.AllowableLength.Clone();
            }

            var lengths = RunForSecondSection(1);

            // The static check uses the steel of the section on screen, not of the last F101 input read.
            Assert.Equal(lengths, RunForSecondSection(0));
            // Allowable lengths must rise strictly from index 0 to 2 with the first above 1; on
            // failure the message lists them.
            Assert.True(lengths[0] > 1 && lengths[0] < lengths[1] && lengths[1] < lengths[2], string.Join(", ", lengths));
        }

        [Fact]
        public void ReelPipeStrainingGivesTheBendingStrainOnTheDrum()
        {
            ReelPipeStrainingModel.ReelPipeStraining_ReadInput(ref _error);
            CommonFunctions.ReelPipeStraining_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);

            new ReelPipeStrainingModel().Calculate(ref _warning);

            // The nominal bending strain on the drum is D / (D_reel + D) = 0.3239 / 18.3239 = 0.0177; the model
            // takes the coated outer diameter into account the same way.
            Assert.InRange(ReelPipeStrainingInputData.StrainOnReel, 0.0170, 0.0185);
            Assert.True(ReelPipeStrainingInputData.URatio > 0);
        }

        [Fact]
        public void ReelPackingTakesTheSectionLengthFromItsKilometrePosts()
        {
            // The second section is put on screen before reading, so the packing input comes from
            // it.
            Data.ProfileIndex = 1;
            ReelPackingModel.ReelPacking_ReadInput(ref _error);
            CommonFunctions.ReelPacking_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);

            new ReelPackingModel().Calculate(ref _warning);

            // Section 2 runs from KP 10 to KP 15.
            Assert.Equal(5000, ReelPackingInputData.SectionPipeLength, 6);
            Assert.True(ReelPackingInputData.PipeLengthOnReel[1] > 0);
            // Trips are the section length over the length one reel holds, so a reel holding 2500
            // m would give 2 trips.
            Assert.Equal(5000 / ReelPackingInputData.PipeLengthOnReel[1], ReelPackingInputData.NumberOfTrips, 6);
        }

        [Fact]
        public void JLayReadsThePipeSteelItself()
        {
            // A J-lay opened first must not depend on an F101 run before it.
            FENVARIOInputData.SMYS = 0;
            JLayModel.JLay_ReadInput(ref _error);
            CommonFunctions.JLay_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);

            Assert.Equal("", new JLayModel().Calculate(ref _warning));

            Assert.Equal(450e6, FENVARIOInputData.SMYS);
            Assert.True(JLayInputData.URatio > 0 && !double.IsInfinity(JLayInputData.URatio));
            // Horizontal tension is one component of the top tension, so it must be the smaller.
            Assert.True(JLayInputData.HorizontalTension < JLayInputData.Tension);
        }

        [Fact]
        public void SLayChecksStingerAndSagbend()
        {
            SLayModel.SLay_ReadInput(ref _error);
            CommonFunctions.SLay_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);

            Assert.Equal("", new SLayModel().Calculate(ref _warning));

            Assert.InRange(SLayInputData.URatio[0], 0.001, 1.0);
            Assert.InRange(SLayInputData.URatio[1], 0.001, 1.0);
            // The catenary from the stinger tip spans the depth and stinger height less the stinger's own drop:
            // 100 + 5 - 150 * (1 - cos 30°) = 84.90 m.
            double a = SLayInputData.HorizontalTension / SLayInputData.PipeSubmWeight;
            Assert.Equal(84.90, a * (Math.Cosh(SLayInputData.TouchdownDistance / a) - 1), 2);
        }

        [Fact]
        public void CathodicProtectionSizesAnodesThatFitOnThePipe()
        {
            var model = new CathodicProtectionModel();
            // Sized to the section count plus one so section numbers index it from 1; CPMain then
            // runs once per section with that section on screen.
            CathodicProtectionInputData.nAnodes = new double[4, Data.StoredData.Profile.Count + 1];
            for (int section = 1; section <= Data.StoredData.Profile.Count; section++)
            {
                Data.ProfileIndex = section - 1;
                model.CPMain(section, 1);
            }
            // The first section is put back on screen for the last CPMain call, the check and
            // Calculate.
            Data.ProfileIndex = 0;
            model.CPMain(1, -1);
            CommonFunctions.CathodicProtection_CheckInput(ref _error, ref _warning);
            Assert.Equal("", _error);

            model.Calculate(ref _warning);

            // No anode inner diameter is given: the bracelet sits on the pipe's outer diameter.
            Assert.Equal(323.9, CathodicProtectionInputData.vAnodeInnerDiaMM);
            Assert.True(CathodicProtectionInputData.nAnodes[1, 1] >= 1);
            Assert.True(CathodicProtectionInputData.nAnodes[1, 0] >= CathodicProtectionInputData.nAnodes[1, 2]);
        }

        [Fact]
        public void AnAluminiumAnodesPotentialRisesSteadilyFrom60To80Degrees()
        {
            bool ok = false;

            // The potential runs linearly from -1.05 V at 60 °C to -1.0 V at 80 °C, 0.0025 V per
            // degree, so 65 °C gives -1.05 + 5 × 0.0025 = -1.0375.
            Assert.Equal(-1.05, Calculator.GetClosedCircuitPotensial("Aluminium", false, 60, ref ok), 6);
            Assert.Equal(-1.0375, Calculator.GetClosedCircuitPotensial("Aluminium", false, 65, ref ok), 6);
            Assert.Equal(-1.0, Calculator.GetClosedCircuitPotensial("Aluminium", false, 80, ref ok), 6);
            Assert.True(ok);
        }

        [Fact]
        public void BuckleArrestorsGiveTheArrestorThicknessAndTheDepthItHolds()
        {
            var model = new BuckleArrestorsModel();
            model.ReadInput(ref _warning);

            // As with the other models, an empty string from Calculate means it ran without error.
            Assert.Equal("", model.Calculate(ref _warning));

            Assert.InRange(BuckleArrestorsInputData.SteelThBa[1], 0.0001, 0.1);
            Assert.True(BuckleArrestorsInputData.BaDepth > 100, "an arrestor holds deeper than the pipe on its own");
        }
    }
}

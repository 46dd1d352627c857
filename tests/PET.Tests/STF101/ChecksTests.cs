/*
 * Tests the STF101 pipe-wall checks on a Model built by PipeWallModel.Create, reading results by
 * casting Model.Results to ResultData. The burst test checks fixed numbers. A second test runs
 * FENVARIOModel on the shared two-section project and expects the same collapse, buckling and
 * combined-loading utilisations to six decimals. Further tests cover a buckle arrestor, a missing
 * input reported as an error, an external overpressure reported through the Warning event, and
 * input validation.
 */
using System.Collections.Generic;
using PET.EngineeringModels.Models;
using PET.Tests.Models;
using STF101.Models;
using Xunit;

namespace PET.Tests.STF101
{
    using Model = global::STF101.Models.Model;

    public class ChecksTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh model whose
        /// results start unset.
        /// </summary>
        private readonly Model _model = PipeWallModel.Create();
        /// <summary>
        /// The cast is repeated on every read, so it always reflects the model's current Results
        /// object.
        /// </summary>
        private ResultData Results => (ResultData)_model.Results;

        [Fact]
        public void BurstGivesUtilisationAndMinimumWallThickness()
        {
            _model.Burst();

            // As the PET F101 test: p_d = 150e5 * 1.1 + 9.81 * 200 * 100 - 9.81 * 1025 * 100 = 15.69 MPa, t1 = 14.9 mm,
            // f_cb = 432 MPa, p_b = 48.11 MPa: U = 15.69 * 1.15 * 1.138 / 48.11 = 0.4268; U = 1 at t = 7.53 mm.
            Assert.True(Results.Burst.Success);
            // The third argument makes xUnit round both values to that many decimals before
            // comparing.
            Assert.Equal(0.4268, Results.Burst.UtilisationOperation.Value, 3);
            Assert.Equal(7.53, Results.Burst.WallThicknessMinimumOperation.Value, 2);
            Assert.Equal(166.962, Results.Burst.LocalIncidentalPressure.Value, 3);
            // The system test (190 bar, water filled, no incidental ratio, γSC 1.046, α_U 1) governs, as in PET.
            Assert.Equal(0.4561, Results.Burst.UtilisationTest.Value, 3);
            // The test utilisation 0.4561 is larger than the operation utilisation 0.4268, and the
            // overall Utilisation carries the test value.
            Assert.Equal(Results.Burst.UtilisationTest, Results.Burst.Utilisation);
        }

        /// <summary>Collapse, propagating buckling, LCC a/b and DCC a/b as 004's FENVARIOModel computes them for the same pipe (2017).</summary>
        [Fact]
        public void TheOtherChecksAgreeWithThePetF101Model()
        {
            // This class does not reset Data in its constructor, so the shared project is reopened
            // here before FENVARIO reads it.
            TwoSectionProject.Open();
            FENVARIOModel.FENVARIO_ReadInput();
            var petUtility = new double[8];
            var thRequired = new string[8];
            string warning = "";
            // All eight flags are set. Entries 2 to 7 hold collapse, propagating buckling, LCC a/b
            // and DCC a/b, as the asserts below pair them.
            new FENVARIOModel().Calculate(new[] { true, true, true, true, true, true, true, true }, ref petUtility, ref thRequired, ref warning);

            // Each check is called separately and fills only its own part of the results, so all
            // four are run before the asserts.
            _model.Collapse();
            _model.PropagatingBuckling();
            _model.LoadEffect();
            _model.DesignCriteria();

            Assert.Equal(petUtility[2], Results.Collapse.Utilisation.Value, 6);
            Assert.Equal(petUtility[3], Results.PropagatingBuckling.Utilisation.Value, 6);
            Assert.Equal(petUtility[4], Results.LoadEffect.UtilisationA.Value, 6);
            Assert.Equal(petUtility[5], Results.LoadEffect.UtilisationB.Value, 6);
            Assert.Equal(petUtility[6], Results.DC.UtilisationA.Value, 6);
            Assert.Equal(petUtility[7], Results.DC.UtilisationB.Value, 6);
            // Required thicknesses come back from FENVARIO as strings, so the value is parsed,
            // then compared to one decimal.
            Assert.Equal(double.Parse(thRequired[2]), Results.Collapse.WallThicknessMinimumRequired.Value, 1);
            Assert.True(Results.Collapse.Success && Results.PropagatingBuckling.Success && Results.LoadEffect.Success && Results.DC.Success);
        }

        [Fact]
        public void AnArrestorHoldsABuckleThatThePipeAloneDoesNot()
        {
            var inputs = new PipeWallModel.Inputs { WaterDepth = 700, ArrestorEnabled = true, NominalDiameterArrestor = 363.9,
                NominalThicknessArrestor = 35.9, NominalLengthArrestor = 1000, fyArrestor = 450 };
            var model = PipeWallModel.Create(inputs);

            model.PropagatingBuckling();

            var result = ((ResultData)model.Results).PropagatingBuckling;
            // A utilisation above 1 means the pipe alone does not hold a buckle at 700 m. The
            // arrestor results must then show a crossover above propagation pressure and a
            // utilisation below 1.
            Assert.True(result.Utilisation > 1);
            Assert.InRange(result.ArrestorMinimumDepth.Value, 100, 700);
            Assert.True(result.CrossoverPressure > result.PropagationPressure);
            Assert.True(result.ArrestorUtilisation < 1);
        }

        [Fact]
        public void AMissingInputIsAnErrorNotAnException()
        {
            var model = PipeWallModel.Create(new PipeWallModel.Inputs { SteelDiameter = null });

            // Both checks run without a try block, so the test fails if either one throws instead
            // of recording the error.
            model.Burst();
            model.LoadEffect();

            var results = (ResultData)model.Results;
            Assert.True(results.Burst.Error);
            Assert.False(results.Burst.Success);
            Assert.Contains("SteelDiameter", results.Burst.Message);
            Assert.True(results.LoadEffect.Error);
        }

        [Fact]
        public void AnExternalOverpressureInBurstIsAWarning()
        {
            var model = PipeWallModel.Create(new PipeWallModel.Inputs { WaterDepth = 3000 });
            var warnings = new List<(object Sender, string Warning)>();
            // The handler records both the sender and the text, so the assert can check that a
            // Burst object raised it with the same text it stored.
            model.Warning += (sender, e) => warnings.Add((sender, e.Warning));

            model.Burst();

            var results = (ResultData)model.Results;
            // With 3000 m of water, the external pressure exceeds the internal pressure; burst
            // utilisation is then reported as 0 together with the warning.
            Assert.Equal(0, results.Burst.UtilisationOperation);
            Assert.Contains("over-pressure", results.Burst.Warning);
            Assert.Contains(warnings, w => w.Sender is Burst && w.Warning == results.Burst.Warning);
        }

        [Fact]
        public void ValidationFlagsAnOutOfRangeInput()
        {
            var inputs = new PipeWallModel.Inputs { Smys = 50 };

            // A yield strength of 50 is out of range. Only SMYS is expected to be flagged, and the
            // untouched SteelDiameter is not.
            var result = inputs.RunValidation(true);

            Assert.False(result.Success);
            Assert.True(result.status("SMYS"));
            Assert.False(result.status("SteelDiameter"));
            Assert.Contains(result.Errors, e => e.PropertyName == "SMYS (error)");
        }
    }
}

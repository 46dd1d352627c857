/*
 * Builds an ST-F101 Model for tests: DataServices.Create wraps an Inputs instance, then Create
 * attaches one ModelCase per check along with operation and test pressures and moment, force and
 * strain loads. The nested subclasses add nothing to their bases except Inputs, which fills in the
 * pipe's properties and exposes a setter for SMYS.
 */
using STF101;
using STF101.Models;

namespace PET.Tests.STF101
{
    using Model = global::STF101.Models.Model;

    /// <summary>The pipe of the PET tests' first section as an ST-F101 model: 323.9 x 15.9 mm X65 at 100 m depth.</summary>
    internal static class PipeWallModel
    {
        internal class Inputs : InputData
        {
            /// <summary>
            /// Material class, SMYS, SMTS and the yield-to-tensile ratio are set through their
            /// underscore fields, while the other inputs are set through properties.
            /// </summary>
            public Inputs()
            {
                SteelDiameter = 323.9; SteelWallThicknessNominal = 15.9; SteelWallThicknessFabricationTolerance = 1.0;
                SteelWallThicknessCorrosionAllowance = 0; OutOfRoundness = 1.0; GirthWeldFactor = 1.0; Emodulus = 207000;
                PoissonsRatio = 0.3; FabricationFactor = 1.0; MaterialHasLuderPlateau = false; SupplementaryRequirementU = false;
                IncidentalToDesignPressureRatio = 1.1; WaterDepth = 100; WaterDensityExternal = 1025;
                _MaterialClass = global::STF101.MaterialClass.Steel; _SMYS = 450; _SMTS = 535; _MaxYieldToTensileRatio = 0.93;
            }

            /// <summary>
            /// Write-only, so a caller can change SMYS with an initializer such as new Inputs {
            /// Smys = 500 }.
            /// </summary>
            public double? Smys { set => _SMYS = value; }
        }

        internal class Case : ModelCase
        {
        }

        internal class Pressure : PressureLoadCase
        {
        }

        internal class Moments : MomentLoads
        {
        }

        internal class Forces : AxialForceLoads
        {
        }

        internal class Strains : StrainLoads
        {
        }

        /// <summary>
        /// Every case leaves corrosion allowance, erosion allowance and derating out, so the
        /// nominal wall and material values are used unchanged.
        /// </summary>
        private static Case NewCase(PipelineCondition condition, SafetyClass safetyClass) => new Case
        {
            PipelineCondition = condition, SafetyClass = safetyClass,
            IncludeCorrosionAllowance = false, IncludeErosionAllowance = false, IncludeDerating = false
        };

        internal static Model Create(Inputs inputs = null)
        {
            // With no inputs passed, a default Inputs holding the section's pipe is used.
            var model = DataServices.Create<Model, InputData>(inputs ?? new Inputs());
            model.BurstOperationCase = NewCase(PipelineCondition.Operation, SafetyClass.Medium);
            // The burst test case uses the BurstHoldTest safety class and is paired with
            // TestPressure below, while the operation case uses OperationPressure.
            model.BurstTestCase = NewCase(PipelineCondition.Test, SafetyClass.BurstHoldTest);
            model.CollapseCase = NewCase(PipelineCondition.Empty, SafetyClass.Medium);
            model.PropagatingBucklingCase = NewCase(PipelineCondition.Empty, SafetyClass.Medium);
            model.LccCase = NewCase(PipelineCondition.Empty, SafetyClass.Medium);
            model.DccCase = NewCase(PipelineCondition.Empty, SafetyClass.Medium);
            model.OperationPressure = new Pressure { PressureInternal = 150, ReferenceDepth = 0, MassDensityInternal = 200 };
            model.TestPressure = new Pressure { PressureInternal = 190, ReferenceDepth = 0, MassDensityInternal = 1025 };
            // Every load effect factor is 1.0, so functional and environmental values enter
            // unscaled.
            model.Moments = new Moments { Functional = 100, Environmental = 20, LoadEffectFactor = 1.0, InputOption = MomentInputOption.Elastic };
            model.Forces = new Forces { Functional = 200, Environmental = 50, LoadEffectFactor = 1.0, InputOption = ForceInputOption.Effective };
            model.Strains = new Strains { Functional = 0.1, Environmental = 0.05, LoadEffectFactor = 1.0, InputOption = StrainInputOption.NonReturnStrain };
            return model;
        }
    }
}

using System;
using STF101.Models.Interfaces.InputInterfaces;
using STF101.RuntimeValidation.validationRuntime;

namespace STF101.Models
{
    /// <summary>
    /// The pipe, material, liner, environment and buckle arrestor inputs of the ST-F101 checks, in the units of the
    /// input sheet: lengths in mm (water depth in m), stresses and E-modulus in MPa, out-of-roundness in %,
    /// temperature in °C, densities in kg/m³. The material values the checks use are derived from the protected raw
    /// values (derating at temperature).
    /// </summary>
    public abstract class InputData : ISTF101Inputs
    {
        protected object _io;

        public virtual double? SteelDiameter { get; set; }
        public virtual DiameterType? SteelDiameterInputOption { get; set; }
        public virtual double? SteelWallThicknessNominal { get; set; }
        public virtual double? SteelWallThicknessFabricationTolerance { get; set; }
        public virtual ToleranceType? SteelWallThicknessFabricationToleranceInputOption { get; set; }
        public virtual double? ErosionAllowance { get; set; }
        public virtual double? SteelWallThicknessCorrosionAllowance { get; set; }
        public virtual double? OutOfRoundness { get; set; }
        public virtual double? GirthWeldFactor { get; set; }

        protected virtual MaterialClass? _MaterialClass { get; set; }
        protected virtual double? _SMYS { get; set; }
        protected virtual double? _SMTS { get; set; }
        protected virtual double? _Temperature { get; set; }
        protected virtual double? _YieldStressTemperatureDerating { get; set; }
        protected virtual double? _TensileStrengthTemperatureDerating { get; set; }
        protected virtual double? _MaxYieldToTensileRatio { get; set; }

        public virtual double? Emodulus { get; set; }
        public virtual double? PoissonsRatio { get; set; }
        public virtual double? FabricationFactor { get; set; }
        public virtual bool? MaterialHasLuderPlateau { get; set; }
        public virtual bool? SupplementaryRequirementU { get; set; }

        public virtual double? LinerWallThicknessNominal { get; set; }
        public virtual bool? LinerEnabled { get; set; }
        public virtual LinerType? LinerType { get; set; }
        protected virtual MaterialClass? _LinerMaterialClass { get; set; }
        protected virtual double? _LinerSMYS { get; set; }
        protected virtual double? _LinerSMTS { get; set; }
        protected virtual double? _LinerYieldStressTemperatureDerating { get; set; }
        protected virtual double? _LinerTensileStrengthTemperatureDerating { get; set; }

        public virtual double? IncidentalToDesignPressureRatio { get; set; }
        public virtual double? WaterDepth { get; set; }
        public virtual double? WaterDensityExternal { get; set; }
        public virtual double? MinElevation { get; set; }
        public virtual double? MaxElevation { get; set; }

        public virtual double? NominalDiameterArrestor { get; set; }
        public virtual DiameterType? ArrestorDiameterInputOption { get; set; }
        public virtual double? NominalLengthArrestor { get; set; }
        public virtual double? NominalThicknessArrestor { get; set; }
        public virtual double? fyArrestor { get; set; }
        public virtual bool? ArrestorEnabled { get; set; }

        public bool BurstRunFlag { get; set; } = true;
        public bool CollapseAndPropBucklingRunFlag { get; set; } = true;
        public bool LccRunFlag { get; set; } = true;
        public bool DccRunFlag { get; set; } = true;

        public ReportOptions DialogRptOptions { get; set; } = new ReportOptions();

        /// <summary>The checks whose inputs RunValidation validates.</summary>
        public ValidationTypes ActiveValidationGroup { get; set; } = ValidationTypes.All;

        public MaterialClass? MaterialClass => _MaterialClass;
        public double? SMYS => _SMYS;
        public double? SMTS => _SMTS;
        public double? Temperature => _Temperature;
        public double? MaxYieldToTensileRatio => _MaxYieldToTensileRatio;

        /// <summary>The yield stress derating: as entered, else from the temperature for the material class.</summary>
        public double? YieldStressTemperatureDerating => _YieldStressTemperatureDerating ?? Derating(_MaterialClass, _Temperature);

        public double? TensileStrengthTemperatureDerating => _TensileStrengthTemperatureDerating ?? Derating(_MaterialClass, _Temperature);

        public MaterialClass? LinerMaterialClass => _LinerMaterialClass;
        public double? LinerSMYS => _LinerSMYS;
        public double? LinerSMTS => _LinerSMTS;
        public double? LinerYieldStressTemperatureDerating => _LinerYieldStressTemperatureDerating ?? Derating(_LinerMaterialClass, _Temperature);
        public double? LinerTensileStrengthTemperatureDerating => _LinerTensileStrengthTemperatureDerating ?? Derating(_LinerMaterialClass, _Temperature);

        /// <summary>
        /// Strength derating in MPa at a temperature in °C, interpolated linearly: C-Mn steel 0 up to 50 °C, 30 at
        /// 100 °C, 70 at 200 °C; 22Cr/25Cr 0 at 20 °C, 40 at 50 °C, 90 at 100 °C, 140 at 200 °C.
        /// </summary>
        public static double? Derating(MaterialClass? material, double? temperature)
        {
            if (temperature == null)
                return null;
            double[] t = material == STF101.MaterialClass.Stainless ? new[] { 20.0, 50, 100, 200 } : new[] { 50.0, 100, 200 };
            double[] f = material == STF101.MaterialClass.Stainless ? new[] { 0.0, 40, 90, 140 } : new[] { 0.0, 30, 70 };
            double x = Math.Min(temperature.Value, t[t.Length - 1]);
            if (x <= t[0])
                return 0;
            int i = Array.FindIndex(t, v => v >= x);
            return f[i - 1] + (f[i] - f[i - 1]) * (x - t[i - 1]) / (t[i] - t[i - 1]);
        }

        /// <summary>Validates the inputs of the active checks; failures name the input and their severity.</summary>
        public ValidationResult RunValidation(bool onxl)
        {
            return InputValidator.Run(this, ActiveValidationGroup);
        }
    }

    /// <summary>Which reports the user asked for.</summary>
    public class ReportOptions
    {
        public bool CRYes { get; set; } = true;
    }

    [Flags]
    public enum ValidationTypes
    {
        Burst = 1,
        Collapse = 2,
        PropBuckling = 4,
        Lcc = 8,
        Dcc = 16,
        All = Burst | Collapse | PropBuckling | Lcc | Dcc
    }

    /// <summary>The settings of one check: safety class, the pipeline condition and what the wall thickness loses.</summary>
    public abstract class ModelCase
    {
        public virtual PipelineCondition? PipelineCondition { get; set; }
        public virtual SafetyClass? SafetyClass { get; set; }
        public virtual bool? IncludeCorrosionAllowance { get; set; }
        public virtual bool? IncludeErosionAllowance { get; set; }
        public virtual bool? IncludeDerating { get; set; }
    }

    /// <summary>A pressure case: internal pressure (bar) at a reference depth (m, negative above the sea) with the content's density.</summary>
    public abstract class PressureLoadCase
    {
        protected object _io;

        public virtual double? PressureInternal { get; set; }
        public virtual double? ReferenceDepth { get; set; }
        public virtual double? MassDensityInternal { get; set; }
    }

    /// <summary>Functional and environmental moments (kNm) and the condition load effect factor.</summary>
    public abstract class MomentLoads
    {
        public virtual MomentInputOption? InputOption { get; set; }
        public virtual double? Functional { get; set; }
        public virtual double? Environmental { get; set; }
        public virtual double? LoadEffectFactor { get; set; }
    }

    /// <summary>Functional and environmental axial forces (kN) and the condition load effect factor.</summary>
    public abstract class AxialForceLoads
    {
        public virtual ForceInputOption? InputOption { get; set; }
        public virtual double? Functional { get; set; }
        public virtual double? Environmental { get; set; }
        public virtual double? LoadEffectFactor { get; set; }
    }

    /// <summary>Functional and environmental compressive strains (%) and the condition load effect factor.</summary>
    public abstract class StrainLoads
    {
        public virtual StrainInputOption? InputOption { get; set; }
        public virtual double? Functional { get; set; }
        public virtual double? Environmental { get; set; }
        public virtual double? LoadEffectFactor { get; set; }
    }
}

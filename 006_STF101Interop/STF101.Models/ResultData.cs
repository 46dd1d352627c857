/*
 * Holds what the checks report and the state shared around them. A model made by
 * DataServices.Create gets one ResultData whose result objects live as long as it does. Model.Run
 * hands the same Results to each check, resets that check's CheckResult, fills it, and then sets
 * Success, or on missing input sets Error and Message. Warnings go two ways: they are appended to
 * the result's Warning and raised as ModelEventArgs. ValidationData keeps the latest input
 * validation and, per check, the input names that check rests on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using STF101.Models.Interfaces.ResultInterfaces;
using STF101.RuntimeValidation.validationRuntime;

namespace STF101.Models
{
    public enum CalcStatus { Run, Skip, Abort }

    /// <summary>
    /// Carries one warning line. Model.RaiseWarning sends only the new line here, while the
    /// result's Warning keeps all of them joined by line breaks.
    /// </summary>
    public class ModelEventArgs : EventArgs
    {
        public ModelEventArgs(string warning)
        {
            Warning = warning;
        }

        public string Warning { get; }
    }

    public static class DataServices
    {
        /// <summary>
        /// The Results set here is a ResultData, which is what Model.Data casts back to; a model
        /// given another ISTF101Results would fail that cast when a check reads Data.
        /// </summary>
        public static TModel Create<TModel, TInputs>(TInputs inputs) where TModel : Model, new() where TInputs : InputData
        {
            return new TModel { Inputs = inputs, Results = new ResultData() };
        }
    }

    /// <summary>
    /// What one check found. Error: the check could not run (missing or unusable input, see Message). Success: it
    /// ran. Utilisation at most 1 means the pipe passes. Thicknesses are in mm, pressures in bar.
    /// </summary>
    public class CheckResult
    {
        public bool Error { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
        public string Warning { get; set; }
        public double? Utilisation { get; set; }
        public double? WallThicknessMinimumRequired { get; set; }

        /// <summary>
        /// Lifted comparison: a null Utilisation gives false, not null, so a check that never set
        /// one reads as not accepted. For example, 0.98 or exactly 1.0 gives true, and 1.02 gives
        /// false.
        /// </summary>
        public bool? Accepted => Utilisation <= 1;

        /// <summary>
        /// Walks the writable properties of the runtime type, so a BurstResult also clears its own
        /// extra fields. Accepted has no setter and is skipped.
        /// </summary>
        public void Reset()
        {
            foreach (var property in GetType().GetProperties().Where(p => p.CanWrite))
                property.SetValue(this, property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null
                    ? Activator.CreateInstance(property.PropertyType) : null);
        }
    }

    public class BurstResult : CheckResult
    {
        public double? UtilisationOperation { get; set; }
        public double? UtilisationTest { get; set; }
        public double? WallThicknessMinimumOperation { get; set; }
        public double? WallThicknessMinimumTest { get; set; }
        public double? LocalIncidentalPressure { get; set; }
        public double? LocalTestPressure { get; set; }
        public double? ExternalPressure { get; set; }
        public double? PressureContainmentResistance { get; set; }
        public double? MinimumSystemTestPressure { get; set; }
        public double? MinimumMillTestPressure { get; set; }
    }

    public class CollapseResult : CheckResult
    {
        public double? ElasticCollapsePressure { get; set; }
        public double? PlasticCollapsePressure { get; set; }
        public double? CollapsePressure { get; set; }
        public double? ExternalPressure { get; set; }
    }

    public class PropagatingBucklingResult : CheckResult
    {
        public double? PropagationPressure { get; set; }
        public double? ExternalPressure { get; set; }
        /// <summary>Water depth (m) below which a buckle can propagate, i.e. where arrestors are needed.</summary>
        public double? ArrestorMinimumDepth { get; set; }
        public double? CrossoverPressure { get; set; }
        public double? ArrestorUtilisation { get; set; }
    }

    /// <summary>Load- or displacement-controlled combined loading, load combinations a and b.</summary>
    public class CombinedLoadingResult : CheckResult
    {
        public double? UtilisationA { get; set; }
        public double? UtilisationB { get; set; }
        public double? DesignLoadA { get; set; }
        public double? DesignLoadB { get; set; }
        public double? LocalPressureDifference { get; set; }
    }

    public class AppResults
    {
        public string DesignStatus { get; set; }
        public string LoadInteractionStatus { get; set; }
    }

    /// <summary>The latest validation of the inputs, and the inputs each check rests on.</summary>
    public class ValidationData
    {
        public ValidationResult Design { get; set; }
        public ValidationResult LoadInteraction { get; set; }
        public ValidationTypes ActiveValidationTypes { get; set; } = ValidationTypes.All;

        public IEnumerable<string> BurstNamedRanges => InputValidator.Inputs(ValidationTypes.Burst);
        public IEnumerable<string> CollapseNamedRanges => InputValidator.Inputs(ValidationTypes.Collapse);
        public IEnumerable<string> PropBucklingNamedRanges => InputValidator.Inputs(ValidationTypes.PropBuckling);
        public IEnumerable<string> LccNamedRanges => InputValidator.Inputs(ValidationTypes.Lcc);
        public IEnumerable<string> DccNamedRanges => InputValidator.Inputs(ValidationTypes.Dcc);
    }

    public class ResultData : ISTF101Results
    {
        /// <summary>
        /// Each result is created once and never replaced, so callers may hold a reference to it
        /// across runs; Reset clears it in place.
        /// </summary>
        public AppResults AppResults { get; } = new AppResults();
        public BurstResult Burst { get; } = new BurstResult();
        public CollapseResult Collapse { get; } = new CollapseResult();
        public PropagatingBucklingResult PropagatingBuckling { get; } = new PropagatingBucklingResult();
        public CombinedLoadingResult LoadEffect { get; } = new CombinedLoadingResult();
        public CombinedLoadingResult DC { get; } = new CombinedLoadingResult();
        public ValidationData Validation { get; } = new ValidationData();

        /// <summary>
        /// Clears only the warning text and leaves the check's figures and flags as they were.
        /// </summary>
        public void ClearBurstWarning() => Burst.Warning = null;
        public void ClearCollapseWarning() => Collapse.Warning = null;
        public void ClearPropBucklingWarning() => PropagatingBuckling.Warning = null;
        public void ClearLcWarning() => LoadEffect.Warning = null;
        public void ClearDcWarning() => DC.Warning = null;
    }
}

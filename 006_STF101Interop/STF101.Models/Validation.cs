/*
 * Validates a set of inputs and sorts the failures into errors and warnings. InputValidator.Run
 * builds a validator that holds only the rules for the inputs the active checks rest on, then runs
 * it. It tags every failure's name with its severity and returns a ValidationResult whose Errors
 * decide Success, while Warnings only change the status text. The per-check input lists come from
 * the same table that ValidationData exposes.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using STF101.Models;
using STF101.RuntimeValidation.enums;

namespace STF101.RuntimeValidation.enums
{
    public enum ValidationSeverity { error, warning, both }
}

namespace STF101.RuntimeValidation.validationRuntime
{
    /// <summary>
    /// An input validation: Errors and Warnings, each failure named "Input (severity)".
    /// </summary>
    public class ValidationResult : FluentValidation.Results.ValidationResult
    {
        public List<FluentValidation.Results.ValidationFailure> Warnings { get; set; } = new List<FluentValidation.Results.ValidationFailure>();

        /// <summary>
        /// Warnings never count against Success; only Errors do.
        /// </summary>
        public bool Success => !Errors.Any();

        /// <summary>True when the named input has an error.</summary>
        public bool status(string namedRange)
        {
            // Run appended " (error)" or " (warning)" to each name, so the part before the first
            // space is the input name: "SMYS (error)" matches "SMYS". Only Errors are searched, so
            // an input with just a warning gives false.
            return Errors.Any(failure => failure.PropertyName.Split(' ')[0] == namedRange);
        }

        public string GetEnumString()
        {
            return !Success ? "Input validation failed" : Warnings.Any() ? "Input validation passed with warnings" : "Input validation passed";
        }
    }
}

namespace STF101.Models
{
    /// <summary>The rules on the inputs, one rule set for each check.</summary>
    internal class InputValidator : AbstractValidator<InputData>
    {
        /// <summary>
        /// One list per check of the input names it rests on. Names repeat across lists, and Inputs
        /// merges them.
        /// </summary>
        private static readonly Dictionary<ValidationTypes, string[]> CheckInputs = new Dictionary<ValidationTypes, string[]>
        {
            [ValidationTypes.Burst] = new[] { "SteelDiameter", "SteelWallThicknessNominal", "SteelWallThicknessFabricationTolerance", "SteelWallThicknessCorrosionAllowance", "SMYS", "SMTS", "IncidentalToDesignPressureRatio", "WaterDepth", "WaterDensityExternal" },
            [ValidationTypes.Collapse] = new[] { "SteelDiameter", "SteelWallThicknessNominal", "SMYS", "Emodulus", "PoissonsRatio", "OutOfRoundness", "FabricationFactor", "WaterDepth", "WaterDensityExternal" },
            [ValidationTypes.PropBuckling] = new[] { "SteelDiameter", "SteelWallThicknessNominal", "SMYS", "FabricationFactor", "WaterDepth", "WaterDensityExternal" },
            [ValidationTypes.Lcc] = new[] { "SteelDiameter", "SteelWallThicknessNominal", "SMYS", "SMTS", "Emodulus", "PoissonsRatio", "OutOfRoundness", "WaterDepth" },
            [ValidationTypes.Dcc] = new[] { "SteelDiameter", "SteelWallThicknessNominal", "SMYS", "SMTS", "GirthWeldFactor", "MaxYieldToTensileRatio", "WaterDepth" },
        };

        /// <summary>
        /// Private, so only Run builds a validator.
        /// </summary>
        private InputValidator(ValidationTypes active)
        {
            var inputs = Inputs(active).ToList();
            // Adds a rule only when its input belongs to an active check, so inputs of inactive
            // checks go unvalidated. With only Dcc active, for example,
            // IncidentalToDesignPressureRatio gets no rule.
            void When(string input, System.Action rules)
            {
                if (inputs.Contains(input)) rules();
            }
            When("SteelDiameter", () => RuleFor(x => x.SteelDiameter).NotNull().GreaterThan(0).WithName("SteelDiameter"));
            When("SteelWallThicknessNominal", () => RuleFor(x => x.SteelWallThicknessNominal).NotNull().GreaterThan(0)
                .LessThan(x => x.SteelDiameter / 2).WithName("SteelWallThicknessNominal"));
            // Checks the diameter-to-thickness ratio as a warning only: 323.9 / 15.9 ≈ 20.4
            // passes, while 400 / 8 = 50 warns. OverridePropertyName gives the failure the
            // thickness's name, so it is listed under that input.
            When("SteelWallThicknessNominal", () => RuleFor(x => x.SteelDiameter / x.SteelWallThicknessNominal).LessThanOrEqualTo(45)
                .WithSeverity(Severity.Warning).WithName("SteelWallThicknessNominal").OverridePropertyName("SteelWallThicknessNominal"));
            When("SteelWallThicknessFabricationTolerance", () => RuleFor(x => x.SteelWallThicknessFabricationTolerance).GreaterThanOrEqualTo(0)
                .LessThan(x => x.SteelWallThicknessNominal).WithName("SteelWallThicknessFabricationTolerance"));
            When("SteelWallThicknessCorrosionAllowance", () => RuleFor(x => x.SteelWallThicknessCorrosionAllowance).GreaterThanOrEqualTo(0)
                .WithName("SteelWallThicknessCorrosionAllowance"));
            When("SMYS", () => RuleFor(x => x.SMYS).NotNull().InclusiveBetween(100, 1000).WithName("SMYS"));
            // Compares with the SMYS of the same inputs, and SMTS must be strictly greater, so
            // SMTS 450 with SMYS 450 fails.
            When("SMTS", () => RuleFor(x => x.SMTS).NotNull().GreaterThan(x => x.SMYS).WithName("SMTS"));
            When("Emodulus", () => RuleFor(x => x.Emodulus).NotNull().InclusiveBetween(100000, 300000).WithName("Emodulus"));
            When("PoissonsRatio", () => RuleFor(x => x.PoissonsRatio).NotNull().ExclusiveBetween(0, 0.5).WithName("PoissonsRatio"));
            // OutOfRoundness and FabricationFactor have no NotNull rule. Model counts a missing
            // OutOfRoundness as 0 and then raises the ovality to at least 0.5 %, and counts a
            // missing FabricationFactor as 1.
            When("OutOfRoundness", () => RuleFor(x => x.OutOfRoundness).InclusiveBetween(0, 3).WithName("OutOfRoundness"));
            When("FabricationFactor", () => RuleFor(x => x.FabricationFactor).InclusiveBetween(0.5, 1).WithName("FabricationFactor"));
            When("GirthWeldFactor", () => RuleFor(x => x.GirthWeldFactor).InclusiveBetween(0, 1).WithName("GirthWeldFactor"));
            When("MaxYieldToTensileRatio", () => RuleFor(x => x.MaxYieldToTensileRatio).InclusiveBetween(0.5, 1).WithName("MaxYieldToTensileRatio"));
            When("IncidentalToDesignPressureRatio", () => RuleFor(x => x.IncidentalToDesignPressureRatio).NotNull().InclusiveBetween(1, 1.5)
                .WithName("IncidentalToDesignPressureRatio"));
            When("WaterDepth", () => RuleFor(x => x.WaterDepth).NotNull().GreaterThanOrEqualTo(0).WithName("WaterDepth"));
            When("WaterDensityExternal", () => RuleFor(x => x.WaterDensityExternal).NotNull().InclusiveBetween(900, 1100).WithName("WaterDensityExternal"));
        }

        /// <summary>The names of the inputs the given checks rest on.</summary>
        internal static IEnumerable<string> Inputs(ValidationTypes checks)
        {
            // Takes each list whose key's flags are all set in checks and merges them without
            // duplicates; with Burst and Collapse together, SteelDiameter appears once.
            return CheckInputs.Where(c => checks.HasFlag(c.Key)).SelectMany(c => c.Value).Distinct();
        }

        internal static RuntimeValidation.validationRuntime.ValidationResult Run(InputData inputs, ValidationTypes active)
        {
            var failures = new InputValidator(active).Validate(inputs).Errors;
            // Names are tagged before the split so that both lists carry the suffix status relies
            // on. FluentValidation returns warnings in the same Errors list, which is why they are
            // separated below.
            foreach (var failure in failures)
                failure.PropertyName = $"{failure.PropertyName} ({(failure.Severity == Severity.Warning ? ValidationSeverity.warning : ValidationSeverity.error)})";
            var result = new RuntimeValidation.validationRuntime.ValidationResult();
            result.Errors.AddRange(failures.Where(f => f.Severity == Severity.Error));
            result.Warnings.AddRange(failures.Where(f => f.Severity == Severity.Warning));
            return result;
        }
    }
}

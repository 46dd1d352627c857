/*
 * Converts text values that arrive through COM into MelroVel enum and flag types, and maps stored
 * values back into display labels. Each Parse method has a string version that does the matching
 * and an object version that turns its argument into invariant-culture text with Convert.ToString
 * and forwards it. Unrecognised text is logged as a warning through GlobalLogging.Log, and most
 * parsers then return null, which reaches COM callers as a null reference. Parse matching is exact
 * and case-sensitive except in ParseRunFlagToBool, and only some parsers trim first. Map methods
 * render a code or flag as text and pick a label, with a final fallback label for any unmatched
 * value, so each returns one of its literal strings.
 */
using System;
using System.Globalization;
using MelroVel;

namespace STF101.Interop
{
    /// <summary>
    /// Provides parsing helpers for converting COM string inputs into typed values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class Parsers
    {
        /// <summary>
        /// Parses the steel wall thickness fabrication tolerance input option from a string value.
        /// Supported values: "StandardAPI", "Mirror", "MirrorCustomized", "LaserWeld", "LaserWeldCustomized", "NotApplicable".
        /// </summary>
        public static ToleranceType? ParseSteelWallThicknessFabricationToleranceInputOption(string value)
        {
            // Trimming first means " Mirror " matches "Mirror", and a value of only spaces counts
            // as empty.
            string normalized = value.Trim();
            if (normalized.Length == 0)
            {
                // Empty input is not an error: it yields NotApplicable with no warning, the same
                // as the explicit "NotApplicable" text.
                return ToleranceType.NotApplicable;
            }

            // The switch is an exact, case-sensitive match, so "mirror" or "MIRROR" reaches the
            // default branch.
            switch (normalized)
            {
                case "StandardAPI":
                    return ToleranceType.StandardAPI;
                case "Mirror":
                    return ToleranceType.Mirror;
                case "MirrorCustomized":
                    return ToleranceType.MirrorCustomized;
                case "LaserWeld":
                    return ToleranceType.LaserWeld;
                case "LaserWeldCustomized":
                    return ToleranceType.LaserWeldCustomized;
                case "NotApplicable":
                    return ToleranceType.NotApplicable;
                default:
                    GlobalLogging.Log.Warn($"Invalid steel wall thickness fabrication tolerance option '{normalized}'.");
                    // Null rather than a fallback marks bad input, so callers can tell a rejected
                    // value from an empty one that became NotApplicable.
                    return null;
            }
        }

        /// <summary>
        /// Overload for COM late-binding: accepts object that will be converted to string.
        /// </summary>
        public static object ParseSteelWallThicknessFabricationToleranceInputOption(object value)
        {
            // Convert.ToString returns string, so this call binds to the string overload rather
            // than recursing; a null argument becomes an empty string and so NotApplicable. A null
            // nullable result boxes to a null reference, and a valid one boxes as the enum value.
            return ParseSteelWallThicknessFabricationToleranceInputOption(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Parses the steel diameter input option from a string value.
        /// Supported values: "OutsideDiameter" (-> DiameterType.OutsideDiameterOD), "InsideDiameter" (-> DiameterType.InsideDiameterID), "NotApplicable".
        /// </summary>
        public static DiameterType? ParseSteelDiameterInputOption(string value)
        {
            // The value is compared as given, without trimming, so " InsideDiameter" with a
            // leading space is logged and returns null, and only a truly empty string counts as
            // NotApplicable.
            string normalized = value;
            if (normalized.Length == 0)
            {
                return DiameterType.NotApplicable;
            }

            switch (normalized)
            {
                // The accepted input names differ from the enum member names: "OutsideDiameter"
                // gives OutsideDiameterOD and "InsideDiameter" gives InsideDiameterID.
                case "OutsideDiameter":
                    return DiameterType.OutsideDiameterOD;
                case "InsideDiameter":
                    return DiameterType.InsideDiameterID;
                case "NotApplicable":
                    return DiameterType.NotApplicable;
                default:
                    GlobalLogging.Log.Warn($"Invalid steel diameter option '{normalized}'.");
                    return null;
            }
        }

        /// <summary>
        /// Overload for COM late-binding: accepts object that will be converted to string.
        /// </summary>
        public static object ParseSteelDiameterInputOption(object value)
        {
            return ParseSteelDiameterInputOption(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Parses the pipeline condition from a string value.
        /// Supported values: "AsWeldedOrExpandedOrCold", "AnnealedOrNormalized", "Quenched", "QuenchedAndTempered".
        /// </summary>
        public static PipelineCondition? ParsePipelineCondition(string value)
        {
            string normalized = value.Trim();
            if (normalized.Length == 0)
            {
                // Blank or whitespace-only input is taken as AsWeldedOrExpandedOrCold with no
                // warning.
                return PipelineCondition.AsWeldedOrExpandedOrCold;
            }

            switch (normalized)
            {
                case "AsWeldedOrExpandedOrCold":
                    return PipelineCondition.AsWeldedOrExpandedOrCold;
                case "AnnealedOrNormalized":
                    return PipelineCondition.AnnealedOrNormalized;
                case "Quenched":
                    return PipelineCondition.Quenched;
                case "QuenchedAndTempered":
                    return PipelineCondition.QuenchedAndTempered;
                default:
                    GlobalLogging.Log.Warn($"Invalid pipeline condition '{normalized}'. Defaulting to AsWeldedOrExpandedOrCold.");
                    return null;
            }
        }

        /// <summary>
        /// Parses the liner type; unlike the other enum parsers it never returns null, because
        /// blank input, "None" and any unrecognised text all give LinerType.None, the last after a
        /// warning, so only "CRA" selects a liner.
        /// </summary>
        public static LinerType? ParseLinerType(string value)
        {
            string normalized = value.Trim();
            if (normalized.Length == 0)
            {
                return LinerType.None;
            }

            switch (normalized)
            {
                case "None":
                    return LinerType.None;
                case "CRA":
                    return LinerType.CRA;
                default:
                    GlobalLogging.Log.Warn($"Invalid Liner Type '{normalized}'. Defaulting to None.");
                    return LinerType.None;
            }
        }

        /// <summary>
        /// Parses an on/off string into boolean flag used to control optional design checks.
        /// Supported values: "On", "Off".
        /// </summary>
        public static bool ParseOnOffToBool(string value)
        {
            // No trimming and case-sensitive: only "On" gives true, while "on", " On", an empty
            // string and null all reach the default branch and give false after a warning.
            switch (value)
            {
                case "On":
                    return true;
                case "Off":
                    return false;
                default:
                    GlobalLogging.Log.Warn($"Invalid on/off setting '{value}'. Defaulting to Off.");
                    return false;
            }
        }

        /// <summary>
        /// Late-binding variant for COM objects using objects as parameters and return values.
        /// </summary>
        public static object ParsePipelineCondition(object value)
        {
            return ParsePipelineCondition(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Because ParseLinerType never returns null, this always returns a boxed LinerType.
        /// </summary>
        public static object ParseLinerType(object value)
        {
            return ParseLinerType(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Parses the safety class.
        /// Supported values: "Low", "Medium", "High".
        /// </summary>
        public static SafetyClass? ParseSafetyClass(string value)
        {
            // There is no empty-string case here, so blank input is logged and returns null like
            // any other unknown text, and case must match exactly.
            switch (value)
            {
                case "Low":
                    return SafetyClass.Low;
                case "Medium":
                    return SafetyClass.Medium;
                case "High":
                    return SafetyClass.High;
                default:
                    GlobalLogging.Log.Warn($"Invalid safety class '{value}'. Defaulting to Medium.");
                    return null;
            }
        }

        /// <summary>
        /// Late-binding variant of ParseSafetyClass for COM objects using objects as parameters and return values.
        /// </summary>
        public static object ParseSafetyClass(object value)
        {
            return ParseSafetyClass(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Maps a process name to a numeric factor: "ColdExpanded" gives 0.95, "Other" gives 1.0,
        /// and any other text returns null without a log entry.
        /// </summary>
        public static double? ParseManufacturingFactor(string process)
        {
            switch (process)
            {
                case "ColdExpanded":
                    return 0.95;
                case "Other":
                    return 1.0;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match; by contrast MapMaterialClass accepts "stainless" in any
        /// case.
        /// </summary>
        public static MaterialClass? ParseMaterialClass(string text)
        {
            switch (text)
            {
                case "Stainless":
                    return MaterialClass.Stainless;
                case "Steel":
                    return MaterialClass.Steel;
                default:
                    GlobalLogging.Log.Warn($"Invalid material class '{text}'. Defaulting to Steel.");
                    return null;
            }
        }
        public static object ParseMaterialClass(object value)
        {
            return ParseMaterialClass(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// As in the other two-value parsers below, there is no trimming and no empty-string
        /// default, so blank, unknown or wrongly cased text is logged and returns null.
        /// </summary>
        public static MomentInputOption? ParseMomentType(string text)
        {
            switch (text)
            {
                case "Elastic":
                    return MomentInputOption.Elastic;
                case "Plastic":
                    return MomentInputOption.Plastic;
                default:
                    GlobalLogging.Log.Warn($"Invalid moment type '{text}'. Defaulting to Plastic.");
                    return null;
            }
        }

        public static object ParseMomentType(object value)
        {
            return ParseMomentType(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public static StrainInputOption? ParseStrainType(string text)
        {
            switch (text)
            {
                case "ReturnStrain":
                    return StrainInputOption.ReturnStrain;
                case "NonReturnStrain":
                    return StrainInputOption.NonReturnStrain;
                default:
                    GlobalLogging.Log.Warn($"Invalid strain type '{text}'. Defaulting to Elastic.");
                    return null; 
            }
        }

        public static object ParseStrainType(object value)
        {
            return ParseStrainType(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public static ForceInputOption? ParseForceType(string text)
        {
            switch (text)
            {
                case "Effective":
                    return ForceInputOption.Effective;
                case "Apparent":
                    return ForceInputOption.Apparent;
                default:
                    GlobalLogging.Log.Warn($"Invalid force type '{text}'. Defaulting to Apparent.");
                    return null;
            }
        }

        public static object ParseForceType(object value)
        {
            return ParseForceType(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A null argument arriving through the object overload becomes an empty string, which is
        /// logged here and returns null.
        /// </summary>
        public static CaseDataFormat? ParseCaseDataFormat(string text)
        {
            switch (text)
            {
                case "Envelope":
                    return CaseDataFormat.Envelope;
                case "Cases":
                    return CaseDataFormat.Cases;
                default:
                    GlobalLogging.Log.Warn($"Invalid case data format '{text}'. Defaulting to Envelope.");
                    return null;
            }
        }

        public static object ParseCaseDataFormat(object value)
        {
            return ParseCaseDataFormat(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The result is always a boxed bool and never null, since ParseOnOffToBool falls back to
        /// false.
        /// </summary>
        public static object ParseOnOffToBool(object value)
        {
            return ParseOnOffToBool(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The only parser that ignores case: "y" or "Y" gives true and "n" or "N" gives false;
        /// anything else, including "Yes", " Y" or an empty string, logs a warning and gives false.
        /// </summary>
        public static bool ParseRunFlagToBool(string value)
        {
            if (value.Equals("Y", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (value.Equals("N", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            GlobalLogging.Log.Warn($"Invalid run flag value '{value}'. Defaulting to N.");
            return false;
        }

        /// <summary>
        /// The value's invariant text is compared with "True" ignoring case, so a bool true or the
        /// strings "true" and "TRUE" give "Yes", while false, 1, "Y" and null give "No".
        /// </summary>
        public static string MapBoolToYesNo(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture).Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ? "Yes" : "No";
        }

        /// <summary>
        /// Uses the same test as MapBoolToYesNo and produces the one-letter flag that
        /// ParseRunFlagToBool reads back.
        /// </summary>
        public static string MapBoolToRunFlag(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture).Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ? "Y" : "N";
        }

        public static string MapDiameterType(object value)
        {
            // Matches the invariant text of a numeric code, so int 0 and string "0" both give
            // "Nominal"; any value other than "0" and "1", such as 2 or an empty string, falls to
            // the ID label.
            switch (Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Nominal";
                case "1":
                    return "OD, Average OCTG Above 24 in OD";
                default:
                    return "ID, Line Pipe and Average OCTG Diameters";
            }
        }

        /// <summary>
        /// Gives the same label as MapDiameterType for every input.
        /// </summary>
        public static string MapDiameterString(object value)
        {
            switch (Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Nominal";
                case "1":
                    return "OD, Average OCTG Above 24 in OD";
                default:
                    return "ID, Line Pipe and Average OCTG Diameters";
            }
        }

        public static string MapPipelineCondition(object value)
        {
            // "0" and the AnnealedOrNormalized code map to the as-welded text; every other value,
            // including a Quenched code, reports as quenched and tempered.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // The enum member is compared by its integer value rendered as text, so only the
            // numeric code matches here; the text "AnnealedOrNormalized" itself does not match and
            // ends as "Quenched and tempered".
            if (text == ((int)PipelineCondition.AnnealedOrNormalized).ToString(CultureInfo.InvariantCulture))
            {
                return "As-welded or Fully Annealed or Normalized";
            }

            switch (text)
            {
                case "0":
                    return "As-welded or Fully Annealed or Normalized";
                default:
                    return "Quenched and tempered";
            }
        }

        public static string MapLinerType(object value)
        {
            // Only "0" means no liner; any other code, any text and an empty string all give the
            // CRA-liner label.
            switch (Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Pipeline with No Internal CRA Liner or Overlay";
                default:
                    return "Pipeline with Internal CRA (Corossion Resistance Alloy) Liner or Overlay";
            }
        }

        public static string MapBoolToOnOff(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture).Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase) ? "On" : "Off";
        }

        /// <summary>
        /// Codes "0" and "1" give Low and Medium; every other value, including the empty string
        /// produced from a null argument, reads as High.
        /// </summary>
        public static string MapSafetyClass(object value)
        {
            switch (Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Low";
                case "1":
                    return "Medium";
                default:
                    return "High";
            }
        }

        /// <summary>
        /// Codes "0" through "4" each select a specific tolerance label; any other value, such as
        /// "5", "-1" or an empty string, reads as "Not Applicable".
        /// </summary>
        public static string MapSteelWallThicknessFabricationToleranceInputOption(object value)
        {
            switch (Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Standard (Conventional) API Specified Wall Thickness Tolerances";
                case "1":
                    return "Mirror Plate";
                case "2":
                    return "Mirror Plate with Customized Tolerance";
                case "3":
                    return "Laser Weld Longitudinally";
                case "4":
                    return "Laser Weld Longitudinally with Customized Tolerance";
                default:
                    return "Not Applicable";
            }
        }

        /// <summary>
        /// This mapper and the three after it compare names rather than numeric codes, ignoring
        /// case, so a boxed MaterialClass.Stainless converts to "Stainless" and matches, while any
        /// numeric code reads as regular steel.
        /// </summary>
        public static string MapMaterialClass(object value)
        {
            if (Convert.ToString(value, CultureInfo.InvariantCulture).Equals("Stainless", StringComparison.OrdinalIgnoreCase))
            {
                return "Stainless Steel";
            }

            return "Regular Steel";
        }

        public static string MapMomentType(object value)
        {
            if (Convert.ToString(value, CultureInfo.InvariantCulture).Equals("Elastic", StringComparison.OrdinalIgnoreCase))
            {
                return "Elastic Moment";
            }

            return "Plastic Moment";
        }

        /// <summary>
        /// Returns the name itself rather than a longer label, with fixed casing, so "returnstrain"
        /// comes back as "ReturnStrain".
        /// </summary>
        public static string MapStrainType(object value)
        {
            if (Convert.ToString(value, CultureInfo.InvariantCulture).Equals("ReturnStrain", StringComparison.OrdinalIgnoreCase))
            {
                return "ReturnStrain";
            }

            return "NonReturnStrain";
        }

        public static string MapForceType(object value)
        {
            if (Convert.ToString(value, CultureInfo.InvariantCulture).Equals("Effective", StringComparison.OrdinalIgnoreCase))
            {
                return "Effective Axial Force";
            }

            return "Apparent Axial Force";
        }

        /// <summary>
        /// Null prints "NA"; otherwise the limit is inclusive, so 1.4 gives "OK", 1.41 gives "NOT
        /// OK", and NaN also gives "NOT OK" because it fails the comparison.
        /// </summary>
        public static string MapUtilisationText(double? utilisation)
        {
            if (utilisation == null)
            {
                return "NA";
            }

            if (utilisation.Value <= 1.4)
            {
                return "OK";
            }

            return "NOT OK";
        }

        public static string MapOverpressureText(bool isInternalOverpressure)
        {
            if (isInternalOverpressure)
            {
                return "Internal";
            }

            return "External";
        }
    }
}

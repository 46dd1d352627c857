/*
 * Turns loosely typed cell values into enums, booleans, dates, lengths and pressures. Each target
 * has a string overload and a dynamic overload. The dynamic one sends strings to the string
 * overload and treats anything else as a number already in the target unit. Strings with units are
 * matched by two case-insensitive regexes built once in the static constructor. The number is then
 * scaled by the LengthConverter or PressureConverter table, keyed by the lowercased unit. Metre
 * and MPa results are derived from the mm and bar results.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ExcelBridge
{
    public static partial class Parsers
    {
        private static readonly Regex LengthRegEx;
        private static readonly Regex PressureRegEx;

        /// <summary>
        /// Each pattern captures a signed number that may use a comma or a dot as decimal separator
        /// and may carry a d or e exponent, then optional whitespace and a unit. The match is
        /// unanchored, so the first such pair anywhere in the text is used.
        /// </summary>
        static Parsers()
        {
            // note: "(?i)(?<value>([+-]*\d*[.,]?\d*)(d|e[+-]?\d*)?)\s*(?<unit>\"|in|mm|m|km|ft)"
            LengthRegEx = new Regex(
                @"(?i)(?<value>([+-]*\d*[.,]?\d*)(d|e[+-]?\d*)?)\s*(?<unit>\""|in|mm|m|km|ft)"
                );
            PressureRegEx = new Regex(
                @"(?i)(?<value>([+-]*\d*[.,]?\d*)(d|e[+-]?\d*)?)\s*(?<unit>Pa|bar|MPa|psi)"
                );
        }
        public static T DirectCast<T>(dynamic value)
        {
            return (T)value;
        }

        // value to Enum
        public static T ParseEnum<T>(string value)
        {
            // The last argument makes name matching ignore case.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static T ParseEnum<T>(dynamic value)
        {
            if (value is string)
                return ParseEnum<T>((string)value);

            // Any non-string is converted to int, and Enum.ToObject accepts numbers that match no
            // named member.
            int intval = (int)value;

            return (T)Enum.ToObject(typeof(T), intval);
        }
        // value to Bool
        public static bool? ParseBool(string value)
        {
            if (value == null) return null;

            string[] trues = { "OK", "1", "TRUE", "ON", "YES", "WAHR", "JA", "EIN", "ФАЛ", "ДА", "ДЫР", "BʏʟGɪ", "ULU", "KORREKT", "JAWO", "AYE", "GA'LKEN", "MBA", "惟", "是" };
            string[] falses = { "ERROR", "0", "FALSE", "OFF", "NO", "FALSCH", "NEIN", "AUS", "IНҮҮ", "НЕТ", "БУУ", "YALEI", "ALIA", "FALSK", "NEIN", "NAA", "NEMA", "SKODA", "不", "否" };

            // The input is trimmed and compared ignoring case under the current culture, and the
            // true list is checked before the false list.
            if (Array.Exists(trues, x => x.Equals(value.Trim(), StringComparison.CurrentCultureIgnoreCase))) return true;
            if (Array.Exists(falses, x => x.Equals(value.Trim(), StringComparison.CurrentCultureIgnoreCase))) return false;

            return (bool?)Convert.ChangeType(value, typeof(bool?));
        }

        public static dynamic ParseBool(dynamic value)
        {
            if (value == null) return null;
            if (Type.GetTypeCode(value.GetType()) == TypeCode.String) return ParseBool((string)value);

            // Non-strings go through Convert.ToBoolean, so any nonzero number gives true.
            return Convert.ToBoolean(value);
        }

        // value to Date
        public static DateTime? ParseDateTime(double? value)
        {
            if (value == null) return null;

            // The double is an OLE Automation date serial as Excel stores it, whose fractional
            // part is the time of day, e.g. .5 is noon.
            return DateTime.FromOADate((double)value);
        }

        public static dynamic ParseDateTime(dynamic value)
        {
            if (value == null) return null;
            // String dates are parsed with the current culture's format rules.
            if (value is string) return Convert.ToDateTime((string)value);
            if (Type.GetTypeCode(value.GetType()) == TypeCode.DateTime) return Convert.ToDateTime(value);

            return DateTime.FromOADate(Convert.ToDouble(value));
        }

        // value to length in mm
        public static double? ParseLengthTomm(string value)
        {
            if (value == null) return null;

            Match myMatch = LengthRegEx.Match(value);
            if (!myMatch.Success) throw new FormatException($"parsing as length failed: '{value}'");

            // Example: "12,5 mm" captures value "12,5" and unit "mm". The comma becomes a dot,
            // giving 12.5, which is multiplied by LengthConverter["mm"].
            return Convert.ToDouble(myMatch.Groups["value"].Value.Replace(',', '.'), CultureInfo.InvariantCulture) * LengthConverter[myMatch.Groups["unit"].Value.ToLower()];
        }

        // value to length in mm
        public static dynamic ParseLengthTomm(dynamic value)
        {
            if (value == null) return null;
            if (Type.GetTypeCode(value.GetType()) == TypeCode.String) return ParseLengthTomm((string)value);

            // Non-string values are taken as millimetres without scaling.
            return Convert.ToDouble(value);
        }

        public static double? ParseLengthTom(string value)
        {
            if (value == null) return null;

            return (double)ParseLengthTomm(value) / 1000;
        }

        public static dynamic ParseLengthTom(dynamic value)
        {
            if (value == null) return null;
            if (value is string) return ParseLengthTom((string)value);

            // A number is taken as millimetres, e.g. 2500 returns 2.5.
            return (double)ParseLengthTomm(value) / 1000;
        }

        // value to pressure in bar
        public static double? ParsePressureTobar(string value)
        {
            if (value == null) return null;

            Match myMatch = PressureRegEx.Match(value);
            if (!myMatch.Success) throw new FormatException($"parsing as pressure failed: '{value}'");

            return Convert.ToDouble(myMatch.Groups["value"].Value.Replace(',', '.'), CultureInfo.InvariantCulture) * PressureConverter[myMatch.Groups["unit"].Value.ToLower()];
        }

        public static dynamic ParsePressureTobar(dynamic value)
        {
            if (value == null) return null;
            if (value is string) return ParsePressureTobar((string)value);

            // Non-string values are taken as bar without scaling.
            return Convert.ToDouble(value);
        }

        public static double? ParsePressureToMPa(string value)
        {
            if (value == null) return null;

            return (double)ParsePressureTobar(value) / 10;
        }

        public static dynamic ParsePressureToMPa(dynamic value)
        {
            if (value == null) return null;
            if (value is string) return ParsePressureToMPa((string)value);

            // A number is taken as bar and divided by 10, e.g. 25 gives 2.5.
            return (double)ParsePressureTobar(value) / 10;
        }
    }
}

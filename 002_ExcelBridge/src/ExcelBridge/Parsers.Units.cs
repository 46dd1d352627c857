using System.Collections.Generic;

namespace ExcelBridge
{
    public static partial class Parsers
    {
        /// <summary>Millimetres per unit; keys are the lower-case units the length pattern accepts.</summary>
        private static readonly Dictionary<string, double> LengthConverter = new Dictionary<string, double>
        {
            { "\"", 25.4 }, { "in", 25.4 }, { "mm", 1 }, { "m", 1000 }, { "km", 1e6 }, { "ft", 304.8 }
        };

        /// <summary>Bar per unit; keys are the lower-case units the pressure pattern accepts.</summary>
        private static readonly Dictionary<string, double> PressureConverter = new Dictionary<string, double>
        {
            { "pa", 1e-5 }, { "bar", 1 }, { "mpa", 10 }, { "psi", 0.0689476 }
        };
    }
}

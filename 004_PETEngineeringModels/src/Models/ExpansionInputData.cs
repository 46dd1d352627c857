/*
 * Holds steel dimensions, material constants, pressures, densities, weights and forces as public
 * static fields with no logic of its own. Any code in the process can read or overwrite them, and
 * nothing here resets them between runs. The arrays are allocated once, when the type is first
 * used.
 */
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
	public static class ExpansionInputData
    {
        public static double SteelTh;
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelId;
        public static double SteelOd;
        public static double Emod;
        public static double Poiss;
        public static double Depth;
        public static double ExtWaterDens;
        public static double TempExp;
        /// <summary>
        /// Two-element array, allocated at its fixed size when the type is first used.
        /// </summary>
        public static double[] DSectionStartEnd = new double[2];
        public static double SteelArea;
        public static double AxialResistance;
        public static string ResistanceType;
        public static double Press;
        public static double Dens;
        /// <summary>
        /// Three-slot arrays; this type never writes or checks their entries, so they keep whatever
        /// callers last stored.
        /// </summary>
        public static double[] Dpi = new double[3];
        public static double[] DTemp = new double[3];
        public static double PipeDryWeight;
        public static double PipeOd;
        public static double PipeId;
        public static double[] PipeSubmWeight = new double[3];
        public static double[] Seff = new double[3];
        public static double ExtMassDens;
        public static double IncDesPresRatioTest;
        public static double IncDesPresRatio;
        public static double TestMassDens;
        public static double DesignMassDens;
        public static double TestPressHeight;
        public static double TestRefPress;
        public static double DesignPressHeight;
        public static double DesignRefPressure;
        /// <summary>
        /// Three rows of two columns each; every cell starts at zero.
        /// </summary>
        public static double[,] DEndExpansion = new double[3, 2];
        public static double[,] DAnchorLength = new double[3, 2];
    }
}

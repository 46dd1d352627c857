/*
 * Holds static input fields for an upheaval buckling check, shared across the whole process:
 * single values for material and pipe geometry, and arrays of three for values that vary by case.
 */
namespace PET.EngineeringModels.Models
{
    public static class UpheavalBucklingInputData
    {
        /// <summary>
        /// These are ordinary zero-based arrays of length three, indexed 0 to 2, unlike the 1-based
        /// arrays in StabilityRPF109InputData.
        /// </summary>
        public static double[] dP_i = new double[3];
        public static double dP_e;
        public static double[] DTemp = new double[3];
        public static double Emod;
        public static double Poiss;
        public static double ImpHeight;
        public static double TempExp;
        public static double SteelTh;
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelID;
        public static double SteelOD;
        public static double PipeDryWeight;
        public static double PipeOd;
        public static double PipeId;
        public static double Depth;
        public static double[] PipeSubmWeight = new double[3];
        public static double[] Seff = new double[3];
        public static double[] CoverDensity = new double[3];
        public static double[] CoverHeight = new double[3];
        public static double[] UpliftF = new double[3];
        public static double[] UpliftB = new double[3];
        public static double[] TargetURatio = new double[3];
    }
}

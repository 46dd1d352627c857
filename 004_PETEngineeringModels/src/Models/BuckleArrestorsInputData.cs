/*
 * Holds, as static fields, the buckle arrestor inputs that BuckleArrestorsModel.ReadInput fills,
 * and the results that its Calculate method writes back. All callers share one set of values until
 * the next read.
 */
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
    public static class BuckleArrestorsInputData
    {
		#region Vars
		public static double AlphaU;
        public static double FabrFact;
        public static string SupplU;
        public static double BaDepth;
        /// <summary>
        /// These arrays have four slots because the model reads and writes indices 1 through NBa,
        /// so NBa must stay at most 3.
        /// </summary>
        public static double[] LengthBa = new double[4];
        public static double[] SmysBa = new double[4];
        public static double Depth;
        public static double ExtMassDens;
        public static double Smys;
        public static double FyTemp;
        public static double SteelOd;
        public static double ThickCorr;
        public static double SteelTh;
        public static double[] SteelThBa = new double[4];
        public static int NBa = 3;
        public static string ScPropBuEmpty;
        public static long DeratePropBuEmpty;

		#endregion

    }
}

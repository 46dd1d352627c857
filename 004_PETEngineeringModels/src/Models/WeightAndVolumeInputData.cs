/*
 * Holds weight and volume input values as public static fields, so all code in the process shares
 * one copy and each write replaces the previous value. The class has no methods, no checks and no
 * reset.
 */
namespace PET.EngineeringModels.Models
{
    public static class WeightAndVolumeInputData
    {
        #region Static fields
        
        public static double SteelTh;
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelID;
        public static double SteelOD;
        public static double DesignMassDens;
        public static double ExtMassDens;
		public static double TestMassDens;
        public static double SteelDens;
        public static double JointLength;
        public static double CoatIntTh;
        public static double CoatIntDens;
        /// <summary>
        /// Both coating arrays get six slots when the class is initialised, so valid indexes run 0
        /// to 5 and any higher index throws.
        /// </summary>
        public static double[] CoatExtTh = new double[6];
        public static double[] CoatExtDens = new double[6];

        public static double ConcrTh;
        public static double ConcrDens;
        public static double ConcrWater;
        public static double ExtWaterDens;
        public static double[] ContentDens = new double[3];
        public static double FieldCoatDens ,  CutBackLength;
        public static double AddDryWeight, AddSubmWeight;    
        public static double SectionPipeLength;    
        #endregion
        
       
    }
}

/*
 * Holds cathodic protection inputs, intermediate values and results as public static fields, so
 * all readers and writers share one set of values until it is overwritten. Numeric fields start at
 * 0, booleans at false and strings at null until assigned. Array sizes are fixed when the type is
 * first used. The anode count table gets four rows and one column more than the number of stored
 * profiles at that moment, so 10 profiles give 11 columns, and profiles added later are not
 * covered.
 */
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
    public static class CathodicProtectionInputData
    {
        /// <summary>
        ///Declaration of variables
        /// </summary>

		#region Vars
		public static double SteelOd;

		/// <summary>
		/// These two-element arrays are created once; writers change their elements in place, so
		/// every holder of the array reference sees the update.
		/// </summary>
		public static double[] dSectionStartEnd = new double[2];
        public static double[] dPipeStartEnd = new double[2];
        public static double[] DTemp = new double[2]; //[0] is min temperature [1] is max temperature

        //Result -Design charactaristics
        public static double dSectionLength;
        public static double dCurrentDensitiy;

        public static double dAnodeGrossMass;
        public static double dAnodeInnerDiameter;
        public static double dAnodeLength;
        public static double dAnodeThickness;
        public static double dAnodeAirgap;

        //Results in tabs: Coat LP, Coat FJ and Total current, Invar adjust
        public static double dCoatingBreakDown_LP_a;
        public static double dCoatingBreakDown_LP_b;
        public static double dCoatingBreakDown_FJ_a;
        public static double dCoatingBreakDown_FJ_b;
        public static double dCoatingBreakDown_LP_average;
        public static double dCoatingBreakDown_LP_final;
        public static double dCoatingBreakDown_FJ_average;
        public static double dCoatingBreakDown_FJ_final;

        public static double dElectroChemicalCapacity;

        //Other variables
        public static double dLength_FJ;
        public static double dLength_LP;
        public static double dLengthSection;

        // Input data variables
        public static string vPipelineName;
        public static double vSectionName;
        public static double vKp1;
        public static double vKp2;
        public static double vSectionLengthScale;

        public static double vDesignLife;
        public static bool bBuried;
        public static double vResitivity;
        public static double vDiameter;
        public static double vSteelThickness;
        public static double vInternalFluidTemp;
        public static double vAnodeTemp;
        public static string vLinepipeMaterial;
        public static double vProtectivePotential;

        public static double vPipeJointLength;
        public static double vFieldJointCutBackLength;

        /// <summary>
        /// Like the other string fields here, this starts as null rather than empty until assigned,
        /// so comparisons on it must allow for null.
        /// </summary>
        public static string vLinePipeCoatType;
        public static double vLCTConst_a;
        public static double vLCTConst_b;

        public static string vFieldJointCoatType;
        public static double vFJCConst_a;
        public static double vFJCConst_b;

        public static double vAnodeID;
        public static string vAnodeLayout;

        public static string vAnodeMaterial;
        /// <summary>
        /// Because this field is nullable, it can hold no value at all instead of the 0 that the
        /// other anode fields start with.
        /// </summary>
        public static double? vAnodeMaterialDensityKgM3;
        public static double vAnodeInnerDiaMM;
        public static double vAnodeThicknessMM;
        public static double vAnodeLengthMM;
        public static double vAirGapMM;
        public static double vInserVolume;
        public static double vAnodeUtilisation;
        public static double vAnodeElectroChemicalEfficiency;
        public static double vDesignProtectivePotential;

        /// <summary>
        /// these must be public static because there is no interface for output
        /// </summary>
        public static double[,] nAnodes = new double[4, Data.StoredData.Profile.Count + 1];
        /// <summary>
        /// This field has two elements that read as 0 until something writes them.
        /// </summary>
        public static double[] MaxCurvature = new double[2]; //added to check the curvature of the anode based on the ID and length

		#endregion
    }
}

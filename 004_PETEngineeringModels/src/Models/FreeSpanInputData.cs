/*
 * Holds pipeline free-span inputs and results as public static fields with no methods. Any code
 * that sets them and any code that reads them share one copy for the whole process, and values
 * persist from one calculation to the next until they are overwritten.
 */
using System;
namespace PET.EngineeringModels.Models
{
    public static class FreeSpanInputData
    {
        public static Double SteelTh;
        /// <summary>
        /// Strings start as null and numbers as 0 until some code assigns them, so reading a field
        /// before the code that fills it has run yields those defaults.
        /// </summary>
        public static String SteelDChk;
        public static Double SteelD;
        public static Double SteelID;
        public static Double SteelOD;
        public static Double Depth;
        public static Boolean bIgnoreRestrictions;

		public static Double ExtWaterDens;

        //Input parameters defined by user--Free Span Additional Results form
        public static String strBC;

        //Input parameters defined by user
        public static String FreeSpanAddResults;
        public static Double PipeSubmWeight;

        public static Double WaveSignHeight;
        public static Double WavePeakPeriod;
        public static Double Peakedness;
        public static Double dZ0;

        public static Double CurrentVelocity;
        public static Double CurVelRefHeight;
        public static Double PipeDryWeight;
        public static Double PipeOd;
        public static Double PipeId;

        public static Double Emod;
        public static Double Poiss;
        public static Double TempExp;
        public static Double Press;
        public static Double Dens;

        public static Double Height;
        public static Double dP_i;
        public static Double DTemp;

        public static Double dGamma_IL;
        public static Double dGamma_CF;
        public static Double dGamma_f;

        //Output parameters from calculation
        public static Double OuterDiameter;
        public static Double PipeMass;
        public static Double PipeDensity;
        public static Double GapHeight;
        public static Double TrenchDepth;
        public static Double LayTension;
        public static Double AxFtemp;
        public static Double AxFpi;
        public static Double AxFpe;
        public static Double AxFPoiss;

        public static Double Seff;
        public static Double dCSF;

        public static Double PipeAddedMass;
        public static Double PipeEffMass;

        public static Double dEI;
        /// <summary>
        /// These fixed-length arrays are allocated once, when the type is initialized: dVr_onset
        /// has two slots and dBuckForce has three. An index past the end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static Double[] dVr_onset = new Double[2];
        public static Double[] dBuckForce = new Double[3];
        public static Double dBuckLength;
        public static Double dAlpha;
        public static Double dPE;

        /// <summary>
        /// AllowableLength has three slots, while dFundFreq and dVr have two each, so the valid
        /// indices are 0 to 2 and 0 to 1 respectively.
        /// </summary>
        public static Double[] AllowableLength = new Double[3];
        public static Double[] dFundFreq = new Double[2];
        public static Double[] dVr = new Double[2];

        public static Double a;
        public static Double BendingMoment;
        public static Double ThRequired;
        public static Double StaticBendingMoment;
        public static Double StaticEulerRatio;

        /// <summary>
        /// dC_BC has seven slots. The LoadCombination array below has three, and its entries start
        /// as null strings.
        /// </summary>
        public static Double[] dC_BC = new Double[7];

        public static String[] LoadCombination = new String[3];
    }
}

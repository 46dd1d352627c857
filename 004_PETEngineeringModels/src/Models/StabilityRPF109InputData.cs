/*
 * Holds every input, control flag and result of the stability calculation as static fields, so
 * only one set of values exists for the whole process. StabilityRPF109Model's ReadInput method
 * fills the inputs from the current profile. Calculate then resets the control flags, and
 * Stablelines passes these fields to the solver, some by reference, and writes its results back
 * here. RequiredWeight also reads the current, coefficient and soil fields and stores the phase
 * angle it finds in dPhaseAngle.
 */
namespace PET.EngineeringModels.Models
{
    public static class StabilityRPF109InputData
    {
        //Input variables
        public static double SteelTh;
        /// <summary>
        /// The text od, in any case, marks SteelD as the outer diameter; any other text marks it as
        /// the inner diameter.
        /// </summary>
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelID;
        public static double SteelOD;
        public static double Depth;
        public static double ClayShearStrength;
        public static bool NeglectBoundaryLayer;
        public static double SteelDens;
        public static double ConcrTh;
        public static double ConcrDens;
        public static double ExtWaterDens;
        public static string StabiltyAddResults_RPF109;
        public static double PipeSubmWeight;
        public static double ContentDens;
        public static double LateralCoeffFric;
        /// <summary>
        /// These arrays are created by Array.CreateInstance with a lower bound of 1 in both
        /// dimensions, so the three rows are indexed 1 to 3 and the single column is 1, not 0.
        /// </summary>
        public static System.Array H_s = System.Array.CreateInstance(typeof(double), new int[] { 3, 1 }, new int[] { 1, 1 });
        public static System.Array U_c = System.Array.CreateInstance(typeof(double), new int[] { 3, 1 }, new int[] { 1, 1 });
        public static System.Array T_p = System.Array.CreateInstance(typeof(double), new int[] { 3, 1 }, new int[] { 1, 1 });
        /// <summary>
        /// Each of these direction arrays has a single element at index 1, matching the one
        /// direction that Calculate sets.
        /// </summary>
        public static System.Array WaveDirections = System.Array.CreateInstance(typeof(double), new int[] { 1 }, new int[] { 1 });
        public static System.Array CurrentDirections = System.Array.CreateInstance(typeof(double), new int[] { 1 }, new int[] { 1 });
        public static double WaveSignHeight;
        public static double WavePeakPeriod;
        public static double Peakedness;
        public static double WaveAngle;
        public static int NumberOfDirections;
        public static double SpreadingExponent;
        public static double TargetURatioLat;
        public static double TargetURatioVrt;
        public static double GrainSize;
        public static double CurrentVelocity;
        public static double CurVelRefHeight;
        public static double PipeDryWeight;
        public static double PipeOd;
        public static double PipeId;
        public static double SoilDensity;
        public static double DragCoeff;
        public static double LiftCoeff;
        public static double InertiaCoeff;
        public static double CurrAngle;
        /// <summary>
        /// RequiredWeight sets this to the degree of the peak it found, or leaves it at -1 if its
        /// scan accepted no angle.
        /// </summary>
        public static double dPhaseAngle = 0.0d;
        /// <summary>
        /// These are ordinary zero-based arrays of three; Stablelines puts the lateral result in
        /// slot 0 and the vertical result in slot 2.
        /// </summary>
        public static double[] ReqWeightStability = new double[3];
        public static double[] ReqWeight = new double[3];
        public static double[] URatioStability = new double[3];
        public static double[] ReqSteelStability = new double[3];
        public static double[] ReqConcreteStability = new double[3];
        public static string[] LoadCombination = new string[3];
        /// <summary>
        /// Five coating layers, indexed 1 to 5.
        /// </summary>
        public static System.Array t_coat = System.Array.CreateInstance(typeof(double), new int[] { 5 }, new int[] { 1 });
        public static System.Array rho_coat = System.Array.CreateInstance(typeof(double), new int[] { 5 }, new int[] { 1 });
        public static double t_storm = 0.0d;
        public static double theta = 0.0d;
        public static double t_mgrt = 0.0d;
        public static double rho_mgrt = 0.0d;
        public static double theta_pipe = 0.0d;
        public static double z_0 = 0.0d;
        public static double my = 0.0d;
        public static double gamma_s_mark = 0.0d;
        public static double gamma_s = 0.0d;
        public static double r_perm_z = 0.0d;
        public static double z_t = 0.0d;
        public static double z_pi = 0.0d;
        public static double gamma_SC_operation = 0.0d;
        public static double gamma = 0.0d;
        public static double y_intermediate;
        /// <summary>
        /// Because this field is typed object, it holds whatever value Calculate boxes into it.
        /// </summary>
        public static object gamma_SC_empty;
        public static short RPVOp;
        public static short RPVEm;
        public static string SoilType;
        public static string StabilityCriterion;
        public static string sErrorMessage;
        public static string sWarningMessage;
        public static bool bGammaCheck;
        public static bool waterfilled_operation;
        public static bool waterfilled_empty;
        public static bool CurrentCorrection;
        public static bool ThickCalcs;
        public static bool bError;
        public static bool bWarning;
        public static bool ConcDensity;
        public static object bCheckOptimize;
    }

}

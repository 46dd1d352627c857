/*
 * Keeps inputs and results as public static fields with no methods, so any code that uses them
 * reads and writes one shared copy in the process directly. Every double defaults to 0.0 and
 * SteelDChk to null until assigned.
 */
namespace PET.EngineeringModels.Models
{
    public static class JLayInputData
    {
        /// <summary>
        /// Values persist between runs, so a caller must reassign each field it relies on rather
        /// than assume a reset.
        /// </summary>
        public static double SteelTh;
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelId;
        public static double SteelOd;
        public static double Emod;
        public static double IntDens;
        public static double PipeDryWeight;
        public static double PipeOd;
        public static double PipeId;
        public static double PipeSubmWeight;
        public static double Depth;
        public static double ExtWaterDens;
        public static double LayTension;
        public static double LayAngle;
        public static double LateralCoeffFric;
        public static double TensionerHeight;
        public static double Tension;
        public static double HorizontalTension;
        public static double TouchdownDistance;
        public static double SpanLength;
        public static double MaxCurvature;
        public static double MaxMoment;
        public static double MinLayRadius;
        public static double URatio;
        public static double ThRequired;
    }
}

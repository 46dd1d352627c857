/*
 * Holds the inputs and working values of a calculation as process-wide static state. Any code that
 * assigns these fields and any code that reads them share a single copy, and nothing is passed
 * between them. No field has an initializer and there are no methods, so callers must assign every
 * value they depend on before reading it. A field that is never set keeps its type default, and a
 * value set for one run stays until it is overwritten.
 */
namespace PET.EngineeringModels.Models
{
    /// <summary>
    /// Because the class is static it cannot be instantiated, so one process cannot hold two
    /// different sets of these inputs at once; the later assignment replaces the earlier one for
    /// every reader.
    /// </summary>
    public static class FENVARIOInputData
    {
        /// <summary>
        /// Double fields start at 0.0 when unset, and floating-point arithmetic on such a zero does
        /// not throw, so dividing by it yields infinity or NaN that flows silently into results.
        /// </summary>
        public static double ThickFabr;
        /// <summary>
        /// String fields start as null; an == test against a literal returns false for null, but
        /// calling a method on an unset string throws NullReferenceException.
        /// </summary>
        public static string ThickFabrChk;
        public static double ThickCorr;
        public static double SteelTh;
        public static string SteelDChk;
        public static double SteelD;
        public static double SteelID;
        public static double SteelOD;
        public static double FabrFact;
        public static double Ovality;
        public static double Emod;
        public static double Poiss;
        public static double DesignRefPressure;
        public static double IncDesPresRatio;
        public static double DesignMassDens;
        public static double Depth;
        public static double DesignPressHeight;
        public static double ExtMassDens;
        public static double SMYS;
        public static double SMTS;
        public static double FyTemp;
        public static double FuTemp;
        public static double TestRefPress;
        public static double TestMassDens;
        public static double TestPressHeight;
        public static double LoadEffFactor;
        public static double MfEmpty;
        public static double MeEmpty;
        public static double SfEmpty;
        public static double SeEmpty;
        public static double AnisFact;
        public static double Mfnc;
        public static double M_F;
        public static double M_E;
        public static double Menv;
        public static double Sfnc;
        public static double S_F;
        public static double S_E;
        public static double Senv;
        public static double efnc;
        public static double e_F;
        public static double eenv;
        public static double e_e;
        public static double GirthWeldFact;
        public static double HardFact;
        public static double ImpHeight;
        public static double ClayShearStrength;
        /// <summary>
        /// These ten fields are long rather than double, and they default to 0 when unset.
        /// </summary>
        public static long DeratePropBuEmpty;
        public static long CorrPropBuEmpty;
        public static long DerateCollapseEmpty;
        public static long CorrCollapseEmpty;
        public static long CorrBurstDesign;
        public static long DerateBurstDesign;
        public static long CorrBurstTest;
        public static long DerateBurstTest;
        public static long DerateLCombEmpty;
        public static long CorrLCombEmpty;
        public static string SupplU;
        public static string Luder;
        public static string SCPropBuEmpty;
        public static string SCCollapseEmpty;
        public static string SCBurstDesign;
        public static string CondLoadComb;
        public static string SCLCombEmpty;
        public static string CondCollapse;
        public static string CondPropBuck;
        public static string SCBurstTest;
        public static string SoilType;
        /// <summary>
        /// Both bool fields default to false until assigned.
        /// </summary>
        public static bool CodeCheckFromFreeSpanModule;
        public static bool NeglectBoundaryLayer;
        public static double SteelDens;
        public static double JointLength;
        public static double CoatIntTh;
        public static double CoatIntDens;
        public static double ConcrTh;
        public static double ConcrDens;
        public static double ConcrWater;
        public static double ExtWaterDens;
        public static double FieldCoatDens;
        public static double CutBackLength;
        public static double AddDryWeight;
        public static double AddSubmWeight;
        public static double SectionPipeLength;
        public static double TempExp;
        public static double SteelArea;
        public static double AxialResistance;
        public static string ResistanceType;
        public static double Press;
        public static double Dens;
        public static double Height;
        public static double MatFactorDesign;
        public static double MatFactorTest;
        public static double IncDesPresRatioTest;
        public static string CorrBurstOper;
        public static string DerBurstOper;
        public static double MatFactorLCC;
        public static double LCCRefPressure;
        public static double LCCRefHeight;
        public static double LCCMassDens;
    }
}

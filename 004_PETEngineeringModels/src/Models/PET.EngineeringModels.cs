/*
 * Computes wall utilities and minimum required nominal wall thicknesses for a steel pipe under
 * burst, collapse, propagating buckling and the load- and displacement-controlled interaction
 * checks, using parameters held in the static FENVARIOInputData fields. FENVARIO_ReadInput fills
 * those fields from the current profile with unit conversion, and the SetInput methods overwrite
 * some of them afterwards, so ReadInput must run first or it discards the overrides. Calculate
 * runs up to eight checks chosen by flags. Each check derives pressures and factored strengths
 * through Calculations.Calculator, evaluates a Utility* helper at the nominal wall, then rescales
 * a trial thickness until the utility is close to 1. Intermediate values and results go into the
 * static ResultsData stores, errors come back as a non-empty string, and each warning is appended
 * once to a caller-held text.
 */
using System;
using PET.Model.Common;

namespace PET.EngineeringModels.Models
{
    /// <summary>
    /// Runs offshore pipeline wall checks against static input held in FENVARIOInputData and
    /// writes intermediate values and results into the shared ResultsData store, so calls are not
    /// independent: each method reads whatever the last ReadInput or SetInput call left behind.
    /// </summary>
    public class FENVARIOModel
    {
        /// <summary>
        /// Runs the checks whose flag is set and fills slot k of Utility and ThRequired for each.
        /// The slots are 0 burst in operation, 1 burst in system test, 2 collapse, 3 propagating
        /// buckling, 4 and 5 load-controlled combinations "a" and "b", and 6 and 7
        /// displacement-controlled combinations "a" and "b". ThRequired holds the thickness in
        /// millimetres as text. It returns "" when every requested check succeeds, otherwise the
        /// first error text, and it leaves later slots untouched.
        /// </summary>
        public string Calculate(bool[] flags, ref double[] Utility, ref string[] ThRequired, ref string warngMsg)
        {
            // flags, Utility and ThRequired are all indexed 0 to 7 with no try block here, so each
            // must have at least eight elements or an IndexOutOfRangeException reaches the caller.
            if (Utility == null)
            {
                throw new ArgumentNullException(nameof(Utility));
            }

            // One pair of locals is reused by every check; each check overwrites both before they
            // are copied, so no value leaks from one slot into the next.
            var message = "";
            double utility = 0.0;
            double thRequired = 0.0;
            
            // Burst in operation: the string "operation" makes FenvarioBurst use the design
            // pressure, design safety class and design flags at index step 0.
            if (flags[0])
            {
                message = FenvarioBurst(ref utility, ref thRequired, "operation", ref warngMsg);
                // The first failing check ends the whole run, so slots for later checks keep
                // whatever the caller passed in.
                if (!message.Equals(""))
                {
                    return message;
                }

                // thRequired is in metres. For example 0.0123456 becomes 12.3456 and formats as
                // "12.35" in the current culture. The iteration sentinel -0.001 formats as "-1",
                // the same text as a disabled check. A check that leaves before its thickness
                // search still has -1 here, which formats as "-1000".
                ThRequired[0] = (thRequired * 1000).ToString("0.##"); 
                Utility[0] = utility;
            }
            else
            {
                // "-1" and -1 mark a check that was not requested.
                ThRequired[0] = @"-1";
                Utility[0] = -1;
            }

            if (flags[1])
            {
                // Burst in system test uses the test pressure and test flags and writes the step-1
                // entries of the burst result arrays.
                message = FenvarioBurst(ref utility, ref thRequired, "system test", ref warngMsg);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[1] = (thRequired * 1000).ToString("0.##");
                Utility[1] = utility;
            }
            else
            {
                ThRequired[1] = @"-1";
                Utility[1] = -1;
            }

            if (flags[2])
            {
                // Collapse picks its formula from the code version held in the shared combo-box
                // settings. Only 2007 and 2017 take the unscaled branch in UtilityCollapse.
                message = FENVARIOCollapse(ref utility, ref thRequired, PET.Model.DataStructure.Data.StoredData.ComboBoxSettings.Codeversion, ref warngMsg);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[2] = (thRequired * 1000).ToString("0.##");
                Utility[2] = utility;
            }
            else
            {
                ThRequired[2] = @"-1";
                Utility[2] = -1;
            }

            if (flags[3])
            {
                // Propagating buckling takes no code version.
                message = FENVARIOPropBuck(ref utility, ref thRequired, ref warngMsg);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[3] = (thRequired * 1000).ToString("0.##");
                Utility[3] = utility;
            }
            else
            {
                ThRequired[3] = @"-1";
                Utility[3] = -1;
            }

            if (flags[4])
            {
                // Combination "a" writes index 0 of the LCC result arrays. Any other string, here
                // "b", writes index 1.
                message = FENVARIOLoadCombLCC(ref utility, ref thRequired, "a", ref warngMsg, PET.Model.DataStructure.Data.StoredData.ComboBoxSettings.Codeversion);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[4] = (thRequired * 1000).ToString("0.##");
                Utility[4] = utility;
            }
            else
            {
                ThRequired[4] = @"-1";
                Utility[4] = -1;
            }

            if (flags[5])
            {
                // Same shared code version as slot 4, so both combinations use the same equation
                // set.
                message = FENVARIOLoadCombLCC(ref utility, ref thRequired, "b", ref warngMsg, PET.Model.DataStructure.Data.StoredData.ComboBoxSettings.Codeversion);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[5] = (thRequired * 1000).ToString("0.##");
                Utility[5] = utility;
            }
            else
            {
                ThRequired[5] = @"-1";
                Utility[5] = -1;
            }

            if (flags[6])
            {
                // Displacement-controlled check for combination "a". Its utility is stored in
                // DCCUtility[0] before the thickness search starts.
                message = FENVARIOLoadCombDCC(ref utility, ref thRequired, "a", ref warngMsg, PET.Model.DataStructure.Data.StoredData.ComboBoxSettings.Codeversion);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[6] = (thRequired * 1000).ToString("0.##");
                Utility[6] = utility;
            }
            else
            {
                ThRequired[6] = @"-1";
                Utility[6] = -1;
            }

            if (flags[7])
            {
                message = FENVARIOLoadCombDCC(ref utility, ref thRequired, "b", ref warngMsg, PET.Model.DataStructure.Data.StoredData.ComboBoxSettings.Codeversion);
                if (!message.Equals(""))
                {
                    return message;
                }

                ThRequired[7] = (thRequired * 1000).ToString("0.##");
                Utility[7] = utility;
            }
            else
            {
                ThRequired[7] = @"-1";
                Utility[7] = -1;
            }

            // Reached only when no requested check returned an error text.
            return "";
        }


        //Propagating buckling calculations:
        public string FENVARIOPropBuck(ref double Utility, ref double ThRequired, ref string WarngMsg)
        {
            // Both outputs are preset to -1, so the catch path returns with them still at -1.
            Utility   = -1;
            ThRequired = -1;    //The function has to be called with utility as the parameter, because inside the function a numerical equation needs to be solved.

            // Any exception from the calculator helpers or the input is replaced by a fixed error
            // text. The ResultsData values written before the exception are left in place.
            try
            {
                //Internal pressure
                double p_i = FENVARIOInputData.DesignRefPressure * FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                if ("empty".ToLower().Equals("empty")) { p_i = 0; }

                //External pressure
                double p_e = 9.81 * FENVARIOInputData.ExtMassDens * FENVARIOInputData.Depth;
                // The clamp keeps a negative density or depth from producing a negative external
                // pressure.
                if (p_e < 0) { p_e = 0; }

                //Differential pressure
                double p_d = p_e - p_i;     //Differential external pressure, which is the difference between external pressure and internal pressure

                //Internal over_pressure is not relevant in calculations for propagating buckling:
                if (p_d < 0)
                {
                    // The Contains test keeps the warning from repeating when several checks or
                    // repeated runs share one warning text.
                    if (!WarngMsg.Contains("Internal over-pressure in propagating buckling calculations."))
                    { WarngMsg += "Internal over-pressure in propagating buckling calculations.\r\n"; }
                    // A zero utility and zero thickness report that this check carries no load
                    // here. They are not a failure, and the method returns "".
                    Utility = 0;
                    ThRequired = 0;
                    return "";
                }

                //Calculation of code values:
                double f_y = Calculations.Calculator.CharYieldStress(FENVARIOInputData.SMYS, FENVARIOInputData.FyTemp, FENVARIOInputData.DeratePropBuEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCPropBuEmpty));
                // A flag counts as on only when its stored long value is exactly 1. The yield
                // strength is kept in Pa for the calculation and reported in MPa through the 1e-6
                // factor.
                Model.DataStructure.Data.ResultsData.IntemediateData.FyCodePropBuck = f_y * 1e-6;
                double f_u = Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, FENVARIOInputData.DeratePropBuEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCPropBuEmpty));
                // Both partial factors are chosen from the propagating-buckling safety class
                // string and are recorded for display.
                double g_m = Calculations.Calculator.gamma_m(FENVARIOInputData.SCPropBuEmpty);
                Model.DataStructure.Data.ResultsData.IntemediateData.PropBuck_g_m = g_m;
                double g_SC = Calculations.Calculator.gamma_SC("PropBuck", FENVARIOInputData.SCPropBuEmpty); 
                Model.DataStructure.Data.ResultsData.IntemediateData.PropBuck_g_SC = g_SC;

                // The "utility" mode stores PropBuckUtility and related intermediates. The "tmin"
                // calls inside the loop do not, so the report keeps the values for the nominal
                // wall.
                Utility = UtilityPropBuck(FENVARIOInputData.SteelTh, p_d, f_y, f_u, FENVARIOInputData.CorrPropBuEmpty == 1, 
                    FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "utility");

                // Fixed-point search for the thickness at which utility equals 1. A utility above
                // 1 grows the trial wall and one below 1 shrinks it.
                double InstUtil = Utility;
                // The first loop pass multiplies by the same factor again, so the first trial is
                // SteelTh·u^0.2. With utility proportional to t^-2.5 (fixed OD, code thickness
                // proportional to nominal), each later pass turns u into u^0.75. From u = 2 that
                // takes about 26 passes to get within 0.0004.
                double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.1);

                int i = 1;
                while (Math.Abs(InstUtil - 1) > 0.0004)
                {
                    // The power 0.1 damps the step so that the update does not overshoot the root
                    // for steep utility curves.
                    t_min = t_min * Math.Pow(Math.Abs(InstUtil), 0.1);
                    InstUtil = UtilityPropBuck(t_min, p_d, f_y, f_u, FENVARIOInputData.CorrPropBuEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod,
                        FENVARIOInputData.Poiss, g_m, g_SC, "tmin");

                    i = i + 1;
                    // After 1500 evaluations the search stops, adds the not-found warning once,
                    // and reports the sentinel -0.001 m. That shows as -1 mm.
                    if (i > 1500)
                    {
                        if (!WarngMsg.Contains("Minimum required nominal thickness with respect to propagating buckling during not found; may be very small or very large."))
                        { WarngMsg += "Minimum required nominal thickness with respect to propagating buckling during not found; may be very small or very large.\r\n"; }
                        t_min = -0.001;
                        break;
                    }
                }

                ThRequired = t_min;
                // Stored in millimetres. The sentinel therefore appears as -1.
                Model.DataStructure.Data.ResultsData.FenvarioResults.PropBuckTMin = ThRequired * 1000;
            }
            catch (Exception)
            {
                // Utility and ThRequired keep whatever value they had reached when the exception
                // was thrown.
                return "Error in propagating buckling calculations. Check input.";
            }

            return "";
        }

        /// <summary>
        /// Computes burst utility and minimum thickness for one load case. inputString is compared
        /// without case: "system test" selects the test pressure, safety class and flags with
        /// result index 1, and any other text runs the design case with index 0. Unlike the other
        /// checks it does not preset the outputs, so on an error they keep the caller's values.
        /// </summary>
        public string FenvarioBurst(ref double utility, ref double thRequired,  string inputString, ref string warngMsg)
        {   
            try
            {
                //Declaring of variables used in the code:
                string SC = FENVARIOInputData.SCBurstDesign;

                // Design internal pressure in Pa: the reference pressure scaled by the incidental
                // ratio, plus 9.81 × fluid density × (depth + reference height).
                double p_i = FENVARIOInputData.DesignRefPressure * FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                // Corrosion and derating switches count as on only for a stored value of exactly
                // 1.
                bool Corr = FENVARIOInputData.CorrBurstDesign == 1;
                bool Derate = FENVARIOInputData.DerateBurstDesign == 1;
                // Index 0 of the local-pressure display array leaves out the incidental ratio and
                // is rewritten on every call, including system test calls.
                Model.DataStructure.Data.ResultsData.IntemediateData.BurstDesignLocalPressure[0] = (FENVARIOInputData.DesignRefPressure + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight)) * 1e-5;
               
                // step selects the slot (0 design, 1 test) in every intermediate and result array
                // this method writes.
                int step = 0;
                // The design pressure is kept so the system test branch can compare the two
                // pressures at depth.
                double p_i_operation = p_i;

                // The safety class string itself becomes "system test", and it feeds Alpha_U,
                // gamma_m and gamma_SC below.
                if (inputString.ToLower().Equals("system test"))
                {
                    SC = "system test";

                    // The test pressure has no incidental ratio applied.
                    p_i = FENVARIOInputData.TestRefPress   + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth +FENVARIOInputData.TestPressHeight);
                    Corr = FENVARIOInputData.CorrBurstTest == 1;
                    Derate = FENVARIOInputData.DerateBurstTest == 1;
                    Model.DataStructure.Data.ResultsData.IntemediateData.BurstDesignLocalPressure[1] = (FENVARIOInputData.TestRefPress + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.TestPressHeight)) * 1e-5;

                    // A warning follows if the test-to-design ratio at depth is below the ratio at
                    // the reference level. Example at 100 m depth: design 100 bar × 1.1 with fluid
                    // density 800 gives about 117.9 bar, and test 115 bar with density 1025 gives
                    // about 125.1 bar. That is a ratio of 1.061 against 115/110 = 1.045 at
                    // reference, so no warning.
                    step = 1;

                    //If test-to-design-pressure ratio is lower at the depth of interest (compared to at reference level), a warning is given:
                    if ((p_i / p_i_operation) < FENVARIOInputData.TestRefPress / (FENVARIOInputData.DesignRefPressure * FENVARIOInputData.IncDesPresRatio))
                        if (!warngMsg.Contains("Test - to design pressure ratio is lower at the given depth than at the reference level."))
                            warngMsg += "Test - to design pressure ratio is lower at the given depth than at the reference level.\r\n";
                }

                // Stored in bar via 1e-5 at the current step.
                Model.DataStructure.Data.ResultsData.IntemediateData.BurstIntLocalPressure[step] = p_i * 1e-5;

                double p_e = 9.81 * FENVARIOInputData.ExtMassDens * FENVARIOInputData.Depth;   //External pressure

                // The raw value is stored before the clamp, so a negative external pressure still
                // shows in the report.
                Model.DataStructure.Data.ResultsData.IntemediateData.BurstExtLocalPressure[step] = p_e * 1e-5;

                if(p_e < 0) { p_e = 0; }

                // Only positive differential pressure is checked for burst. Zero or external
                // overpressure leaves through the branch below.
                double p_d = p_i - p_e;     //Differential pressure, which is the difference between internal pressure and external pressure

                Model.DataStructure.Data.ResultsData.IntemediateData.BurstDiffLocalPressure[step] = p_d * 1e-5;
               
               //External over_pressure is not relevant in calculations for burst:
                if (p_d <= 0)
                {
                    // This warning is appended without a line break, so the next warning continues
                    // on the same line.
                    if (!warngMsg.Contains("External over-pressure in burst calculations."))
                    { warngMsg += "External over-pressure in burst calculations."; }
                    utility = 0;
                    thRequired = 0;
                    return "";
                }

                //calculation of code values:
                double f_y = Calculations.Calculator.CharYieldStress(FENVARIOInputData.SMYS, FENVARIOInputData.FyTemp, Derate, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, SC)); 
                // Yield and tensile strengths use the possibly replaced safety class and are
                // stored in MPa at index step.
                Model.DataStructure.Data.ResultsData.IntemediateData.FyCodeBurst[step]  = f_y * 1e-6;
                double f_u = Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, Derate, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, SC));
                Model.DataStructure.Data.ResultsData.IntemediateData.FuCodeBurst[step]  = f_u * 1e-6;
                double g_m = Calculations.Calculator.gamma_m(SC);
                Model.DataStructure.Data.ResultsData.IntemediateData.Burst_g_m[step] = g_m;
                double g_SC = Calculations.Calculator.gamma_SC("Burst", SC);
                Model.DataStructure.Data.ResultsData.IntemediateData.Burst_g_SC[step] = g_SC;
                
                // The utility at the nominal wall is also stored by UtilityBurst when the mode is
                // "utility".
                utility = Calculations.Calculator.UtilityBurst(FENVARIOInputData.SteelTh, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, 
                    p_d, f_y, f_u, g_m, g_SC, "utility", step);

                double InstUtil = utility;
                // The first trial uses exponent 0.25, and the loop applies 0.1 of the same initial
                // utility again, so the first evaluated thickness is SteelTh·u^0.35. Example: u =
                // 0.8 and SteelTh 0.02 m give about 0.0185 m.
                double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.25);

                int i = 1;
                // The burst tolerance is ten times tighter than the propagating-buckling and
                // load-combination tolerances.
                while (Math.Abs(InstUtil - 1) > 0.00004)
                {
                    t_min = t_min * Math.Pow(Math.Abs(InstUtil), 0.1);
                    InstUtil = Calculations.Calculator.UtilityBurst(t_min, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, p_d, f_y, f_u,
                        g_m, g_SC, "tmin", step);
                    i = i + 1;
                    if (i > 1500)
                    {
                        // The duplicate test uses only the common prefix. After a miss in one load
                        // case, a later miss in the other case adds no second line.
                        if (!warngMsg.Contains("Minimum required nominal thickness with respect to burst during "))
                        { warngMsg += "Minimum required nominal thickness with respect to burst during " + inputString + " not found; may be very small or very large.\r\n"; }
                        t_min = -0.001;
                        break;
                    }
                }

                thRequired = t_min;
                // Stored in millimetres at index step. The sentinel appears as -1.
                Model.DataStructure.Data.ResultsData.FenvarioResults.BurstTMin[step] = thRequired * 1000;
            }
            catch (Exception)
            {
                // The outputs keep the values they held when the exception was thrown.
                return "Error in burst calculations. Check input.";
            }

            return "";
        }

        /// <summary>
        /// Returns the propagating-buckling utility for trial thickness tNom and external
        /// differential pressure pE. fU, fO, emod and poiss are accepted but do not enter the
        /// result. In "utility" mode it also records the propagation pressure and code thickness.
        /// </summary>
        public double UtilityPropBuck(double tNom, double pE, double fY, double fU, bool corr, double fO, double emod, double poiss, double gM, double gSc, string calc)
        {
            //Calculation of thickness:
            var tCode = Calculations.Calculator.CodeThickness(tNom, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, corr, "PropBuck");

            // With an ID input the diameter is rebuilt from the trial thickness, so it changes
            // during the search. With an OD input it is fixed.
            double d;
            if (FENVARIOInputData.SteelDChk.ToLower().Equals("od"))
            { d = FENVARIOInputData.SteelD; }
            else //ID
            { d = FENVARIOInputData.SteelD + 2 * tNom; }

            // Propagation pressure before partial factors. Example: fY 450 MPa, FabrFact 1,
            // tCode/d 0.05 give 35 × 450e6 × 0.000559 ≈ 8.8e6 Pa, which is reported as 88 bar.
            var pPropagating = 35 * fY * FENVARIOInputData.FabrFact * Math.Pow(tCode / d, 2.5);
            // This equals pE·gM·gSc / pPropagating. With the example above, pE 2e6 Pa, gM 1.15 and
            // gSc 1.14, the utility is about 0.30.
            double utility = pE / (35 * fY * FENVARIOInputData.FabrFact / gM / gSc * Math.Pow(tCode / d, 2.5));

            // A negative utility, for example from a negative pressure, is reported as 0.
            if (utility < 0)
            { utility = 0; }

            // The search calls pass "tmin", so they do not overwrite the values reported for the
            // nominal wall.
            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.FenvarioResults.PropBuckUtility = utility;
                Model.DataStructure.Data.ResultsData.IntemediateData.PropBuckTCode = tCode * 1000;
                Model.DataStructure.Data.ResultsData.IntemediateData.PropBuckP_pr = pPropagating * 1e-5;
            }

            return utility;
        }

        /// <summary>
        /// Returns the collapse utility for trial thickness tNom under external differential
        /// pressure pE. fU and Poiss feed the collapse capacity helpers. The code version chooses
        /// between two utility expressions.
        /// </summary>
        public double UtilityCollapse(double tNom, double pE, double fY, double fU, bool Corr, double f_o, double Emod, double Poiss,
            double g_m, double g_SC, string calc, int codeversion = 0)
        {
            //Calculations of code thickness:      
            double tCode = Calculations.Calculator.CodeThickness(tNom, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, "Collapse", codeversion);
            // The diameter is either the given OD or the ID plus two trial thicknesses.
            double d;
            if (FENVARIOInputData.SteelDChk.Equals("OD"))
            { d = FENVARIOInputData.SteelD; }
            else //ID
            { d = FENVARIOInputData.SteelD + 2 * tNom; }

            // The elastic and plastic capacities are combined with the ovality f_o into the
            // characteristic collapse pressure pC.
            double pEl = Calculations.Calculator.PressureElasticCollapse(tCode, d, Emod, Poiss);  //Elastic collapse pressure (Pel); eq. 1.1.20}
            double pP = Calculations.Calculator.PressurePlasticCollapse(tCode, d, fY, FENVARIOInputData.FabrFact);     //Plastic collapse pressure (Pp den.2017, Pc den 2007), eq. 1.1.21}
            double pC = Calculations.Calculator.PressureCollapse(pEl, pP, fY, d, tCode, f_o, Emod, Poiss);     //collapse pressure (Pc), eq. 1.1.19

            //equations 1.1.13 and 1.1.27, depending on code version
            double utility;
            // Example with pE 2e6 Pa, g_m 1.15, g_SC 1.14 and pC 8e6 Pa: 2007 and 2017 give 0.328.
            // Every other version value, including the default 0, multiplies by 1.1 and gives
            // 0.360.
            if (codeversion == 2007 || codeversion == 2017)
            {
                utility = pE * g_m * g_SC / pC;
            }
            else
            {
                utility = pE * 1.1  * g_m * g_SC / pC;
            }
            
            // A negative utility returns 0 before any intermediate is stored.
            if (utility < 0)
            {
                return 0;
            }
            
            // Only the nominal-wall evaluation records the collapse pressures, converted from Pa
            // to bar.
            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.FenvarioResults.CollapseUtility = utility;
                Model.DataStructure.Data.ResultsData.IntemediateData.CollapseTCode = tCode * 1000;
                Model.DataStructure.Data.ResultsData.IntemediateData.CollapseP_el = pEl * 1e-5;
                Model.DataStructure.Data.ResultsData.IntemediateData.CollapseP_p = pP * 1e-5;
                Model.DataStructure.Data.ResultsData.IntemediateData.CollapseP_c = pC * 1e-5;
            }

            return utility;
        }

        /// <summary>
        /// Computes collapse utility and minimum thickness. versionIndex is forwarded unchanged to
        /// UtilityCollapse for every evaluation. The outputs are preset to -1 inside the try,
        /// before any input is read.
        /// </summary>
        public string FENVARIOCollapse(ref double Utility, ref double ThRequired, int versionIndex, ref string WarngMsg)
        {
            try
            {
                Utility = -1;
                ThRequired = -1;    //The function has to be called with utility as the parameter, because inside the function a numerical equation needs to be solved.     

                //pressures:
                double p_i = FENVARIOInputData.DesignRefPressure * FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                // External pressure from the external fluid density and depth.
                double p_e = 9.81 * FENVARIOInputData.ExtMassDens * FENVARIOInputData.Depth;

                if ("empty".ToLower().Equals("empty")) { p_i = 0; }
                if (p_e < 0) { p_e = 0; }

                // The comparison below is "<= 0", so exact pressure balance also ends the check
                // with zero results.
                double p_d = p_e - p_i;  //Differential external pressure, which is the difference between external pressure and internal pressure

                //Internal over_pressure is not relevant in calculations for collapse:
                if (p_d <= 0)
                {
                    // The warning is added once, and zero results mean no collapse loading.
                    if (!WarngMsg.Contains("Internal over-pressure in collapse calculations."))
                    { WarngMsg += "Internal over-pressure in collapse calculations.\r\n"; }
                    Utility = 0;
                    ThRequired = 0;
                    return "";
                }

                //Calculation of code values:
                double f_y = Calculations.Calculator.CharYieldStress(FENVARIOInputData.SMYS, FENVARIOInputData.FyTemp, FENVARIOInputData.DerateCollapseEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCCollapseEmpty));
                // Strengths and factors come from the collapse safety class and flags. Yield
                // strength is stored in MPa.
                Model.DataStructure.Data.ResultsData.IntemediateData.FyCodeCollapse = f_y * 1e-6;
                double f_u = Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, FENVARIOInputData.DerateCollapseEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCCollapseEmpty));
                double g_m = Calculations.Calculator.gamma_m(FENVARIOInputData.SCCollapseEmpty);
                Model.DataStructure.Data.ResultsData.IntemediateData.Collapse_g_m = g_m;
                double g_SC = Calculations.Calculator.gamma_SC("Collapse", FENVARIOInputData.SCCollapseEmpty);
                Model.DataStructure.Data.ResultsData.IntemediateData.Collapse_g_SC = g_SC;

                // The nominal-wall evaluation in "utility" mode stores CollapseUtility and the
                // capacity intermediates.
                Utility = UtilityCollapse(FENVARIOInputData.SteelTh, p_d, f_y, f_u, FENVARIOInputData.CorrCollapseEmpty == 1,
                    FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "utility", versionIndex);

                double InstUtil = Utility;
                // The thickness search works like the propagating-buckling one, but with the
                // tighter 0.00004 tolerance.
                double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.1);

                int i = 1;
                // If the utility is already within tolerance, the loop is skipped and the result
                // is SteelTh·u^0.1, within a fraction of a percent of the nominal wall.
                while (Math.Abs(InstUtil - 1) > 0.00004)
                {
                    t_min = t_min * Math.Pow(Math.Abs(InstUtil), 0.1);
                    InstUtil = UtilityCollapse(t_min, p_d, f_y, f_u, FENVARIOInputData.CorrCollapseEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod,
                           FENVARIOInputData.Poiss, g_m, g_SC, "tmin", versionIndex);
                    i = i + 1;
                    if (i > 1500)
                    {
                        // After 1500 evaluations the fixed warning is added once and -0.001 m is
                        // reported.
                        if (!WarngMsg.Contains("Minimum required nominal thickness with respect to collapse during not found; may be very small or very large."))
                        { WarngMsg += "Minimum required nominal thickness with respect to collapse during not found; may be very small or very large.\r\n"; }
                        t_min = -0.001;
                        break;
                    }
                }

                // Stored in millimetres. The sentinel shows as -1.
                ThRequired = t_min;
                Model.DataStructure.Data.ResultsData.FenvarioResults.CollapseTMin = ThRequired * 1000;
            }
            catch (Exception)
            {
                // The outputs keep their last values when the exception is thrown.
                return "Error in collapse calculations. Check input.";
            }

            return "";
        }

        /// <summary>
        /// Load-controlled combined check for bending moment, effective axial force and pressure.
        /// LoadComb "a" uses index 0 and any other value index 1. codeversion 2007 or 2017 selects
        /// UtilityLoadCombLCC2007, and any other value selects UtilityLoadCombLCC. Both use the
        /// same thickness search.
        /// </summary>
        public string FENVARIOLoadCombLCC( ref double Utility, ref double ThRequired,  string LoadComb, ref string WarngMsg, int codeversion = 0)
        {
            //Declaring variables used in code:
            double p_i = 0;
            double M_d;
            double S_d;
            double p_d = 0;
            // Preset to -1 before the try. The early exits below (zero loads, free-span mode)
            // return with these values or with Utility only.
            Utility = -1;
            ThRequired = -1;    //The function has to be called with utility as the parameter, because inside the function a numerical equation needs to be solved.
            double p_e = 0;

            // step only selects the intermediate slots for M_d, S_d and p_d. Result arrays are
            // chosen by testing LoadComb again.
            int step = LoadComb.Equals("a") ? 0 : 1;

            // CondLoadComb is compared without case. A value other than the three known texts
            // leaves p_i at 0.
            try
            {
                //Internal pressure:
                if (FENVARIOInputData.CondLoadComb.ToLower().Equals("empty")) { p_i = 0; }
                else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("system test"))
                {
                    // In the 2007 and 2017 versions the test pressure is used as given.
                    if (codeversion == 2007 || codeversion == 2017)             //2007 or 2017
                    {
                        p_i = FENVARIOInputData.TestRefPress + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.TestPressHeight);
                    }
                    else
                    {
                        // In other versions the test reference pressure is divided by the
                        // incidental ratio.
                        p_i = FENVARIOInputData.TestRefPress / FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.TestPressHeight);
                    }
                }
                else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("operation"))
                {
                    // In the 2007 and 2017 versions the design reference pressure is scaled up by
                    // the incidental ratio.
                    if (codeversion == 2007 || codeversion == 2017)             //2007 or 2017
                    {
                        p_i = FENVARIOInputData.DesignRefPressure * FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                    }
                    else
                    {
                        // In other versions the design reference pressure is used without the
                        // ratio.
                        p_i = FENVARIOInputData.DesignRefPressure + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                    }
                }

                // Stored in bar before the clamp, so a negative result still shows in the report.
                Model.DataStructure.Data.ResultsData.IntemediateData.LCCLocalPressure = p_i * 1e-5;

                // Negative internal pressure is clamped to 0 for the calculation only.
                if (p_i < 0) { p_i = 0; }


                //External pressure
                p_e = 9.81 * FENVARIOInputData.ExtMassDens * FENVARIOInputData.Depth;
                // The external pressure clamp matches the one in the other checks.
                if (p_e < 0) { p_e = 0; }

                //Differential pressure, which is the difference between internal pressure and external pressure   
                double p_diff = p_i - p_e;

                //load
                double gamma_F = Calculations.Calculator.gamma_F(LoadComb, FENVARIOInputData.SCLCombEmpty);
                // The load factors depend on the combination string and the safety class. gamma_P
                // applies only to a positive pressure difference below.
                double gamma_E = Calculations.Calculator.gamma_E(LoadComb, FENVARIOInputData.SCLCombEmpty);
                double gamma_C = Calculations.Calculator.gamma_C(FENVARIOInputData.LoadEffFactor, FENVARIOInputData.SCLCombEmpty);
                double gamma_P = Calculations.Calculator.gamma_P(FENVARIOInputData.SCLCombEmpty);

                // Example: factors 1.1, 1.0 and 1.3 with Mfnc 500e3 and Menv 200e3 give M_d =
                // 550e3 + 260e3 = 810e3, stored as 810.
                M_d = gamma_F * gamma_C * FENVARIOInputData.Mfnc + gamma_E * FENVARIOInputData.Menv;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Md[step] = M_d * 0.001;  //Technical documentation uses MN, whereas this file uses kN. 
                // The effective axial force is factored the same way and stored scaled by 0.001.
                S_d = gamma_F * gamma_C * FENVARIOInputData.Sfnc + gamma_E * FENVARIOInputData.Senv;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Sd[step] = S_d * 0.001;  //Technical documentation uses MN, whereas this file uses kN. 

                //If all loads are zero, utilization is set to null without further calculations.
                if (Math.Abs(M_d) < CommonData.Tolerance && Math.Abs(S_d) < CommonData.Tolerance && Math.Abs(p_diff) < CommonData.Tolerance)
                { return ""; }

                // Only internal overpressure is factored by gamma_P. External overpressure passes
                // as a negative p_d, and the utility helpers branch on its sign.
                if (p_diff > 0)
                { p_d = gamma_P * p_diff; }
                else
                { p_d = p_diff; }
                // Pressure is reported in bar at the combination slot.
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Pd[step] = p_d * 1e-5;

                //Calculation of code values:
                double f_y = Calculations.Calculator.CharYieldStress(FENVARIOInputData.SMYS, FENVARIOInputData.FyTemp, FENVARIOInputData.DerateLCombEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.CondLoadComb));
                // Alpha_U is chosen with the pressure condition string, not the safety class,
                // while the partial factors below use the safety class.
                Model.DataStructure.Data.ResultsData.IntemediateData.FyCodeLCC = f_y * 1e-6;
                double f_u = Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, FENVARIOInputData.DerateLCombEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.CondLoadComb));
                Model.DataStructure.Data.ResultsData.IntemediateData.FucCodeLCC = f_u * 1e-6;
                // FulCodeLCC is the tensile strength times the anisotropy factor, in MPa. It is
                // stored for display only.
                Model.DataStructure.Data.ResultsData.IntemediateData.FulCodeLCC = f_u * FENVARIOInputData.AnisFact * 1e-6;
                double g_m = Calculations.Calculator.gamma_m(FENVARIOInputData.SCLCombEmpty);
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_g_m = g_m;
                double g_SC = Calculations.Calculator.gamma_SC("LoadComb", FENVARIOInputData.SCLCombEmpty);
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_g_SC = g_SC;
                double InstUtil;

                // 2007 and 2017 use UtilityLoadCombLCC2007, which also needs the unfactored
                // internal and external pressures.
                if (codeversion == 2007 || codeversion == 2017)
                {
                    Utility = UtilityLoadCombLCC2007(M_d, S_d, p_d, p_e, p_i, FENVARIOInputData.SteelTh, f_y, f_u, FENVARIOInputData.CorrLCombEmpty == 1,
                        FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "utility");
                    InstUtil = Utility;

                    // A utility of 0 would make |u|^0.1 zero and lock the trial thickness at 0. It
                    // is therefore replaced with 0.001, which multiplies the wall by about 0.5 per
                    // step.
                    if (Math.Abs(InstUtil) < CommonData.Tolerance)
                    {
                        InstUtil = 0.001;
                    }

                    // In free-span mode the method returns after the nominal utility. LCCUtility,
                    // the thickness search and LCCTMin are skipped, and ThRequired stays -1.
                    if (FENVARIOInputData.CodeCheckFromFreeSpanModule) { return ""; }

                    // "a" writes slot 0, every other string slot 1.
                    if (LoadComb.Equals("a"))
                    {
                        Model.DataStructure.Data.ResultsData.FenvarioResults.LCCUtility[0] = Utility;
                    }
                    else
                    {
                        Model.DataStructure.Data.ResultsData.FenvarioResults.LCCUtility[1] = Utility;
                    }

                    // The same damped fixed-point search as the other checks, with tolerance
                    // 0.0004.
                    double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.1);
                    int i = 1;
                    while (Math.Abs(InstUtil - 1) > 0.0004)
                    {
                        t_min *= Math.Pow(Math.Abs(InstUtil), 0.1);
                        InstUtil = UtilityLoadCombLCC2007(M_d, S_d, p_d, p_e, p_i, t_min, f_y, f_u, FENVARIOInputData.CorrLCombEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "tmin");
                        i = i + 1;
                        if (i > 1500)
                        {
                            // The prefix test stops a second copy of the warning across
                            // combinations "a" and "b" and both code-version paths.
                            if (!WarngMsg.Contains("Minimum required nominal thickness with respect to load interaction "))
                            { WarngMsg += "Minimum required nominal thickness with respect to load interaction (load controlled condition) not found; may be very small or very large.\r\n"; }
                            // Sentinel thickness -0.001 m. It is reported as -1 mm.
                            t_min = -0.001;
                            break;
                        }
                    }

                    ThRequired = t_min;
                }
                else
                {
                    // The non-2007/2017 path passes only the factored p_d. UtilityLoadCombLCC
                    // recovers the unfactored pressure by dividing by gamma_P.
                    Utility = UtilityLoadCombLCC(M_d, S_d, p_d, FENVARIOInputData.SteelTh, f_y, f_u, FENVARIOInputData.CorrLCombEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "utility");
                    InstUtil = Utility;

                    if (Math.Abs(InstUtil) < CommonData.Tolerance)
                    {
                        InstUtil = 0.001;
                    }

                    if (FENVARIOInputData.CodeCheckFromFreeSpanModule) { return ""; }

                    if (LoadComb.Equals("a"))
                    {
                        Model.DataStructure.Data.ResultsData.FenvarioResults.LCCUtility[0] = Utility;
                    }
                    else
                    {
                        Model.DataStructure.Data.ResultsData.FenvarioResults.LCCUtility[1] = Utility;
                    }

                    double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.1);
                    int i = 1;
                    while (Math.Abs(InstUtil - 1) > 0.0004)
                    {
                        t_min *= Math.Pow(Math.Abs(InstUtil), 0.1);
                        InstUtil = UtilityLoadCombLCC(M_d, S_d, p_d, t_min, f_y, f_u, FENVARIOInputData.CorrLCombEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, "tmin");
                        i = i + 1;
                        if (i > 1500)
                        {
                            if (!WarngMsg.Contains("Minimum required nominal thickness with respect to load interaction "))
                            { WarngMsg += "Minimum required nominal thickness with respect to load interaction (load controlled condition) not found; may be very small or very large.\r\n"; }
                            t_min = -0.001;
                            break;
                        }
                    }

                    ThRequired = t_min;
                }

                // The minimum thickness is stored in millimetres in the combination's slot.
                // Neither early return reaches this point.
                if (LoadComb.Equals("a"))
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.LCCTMin[0] = ThRequired * 1000;
                }
                else
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.LCCTMin[1] = ThRequired * 1000;
                }
            }
            catch (Exception)
            {
                // Utility and ThRequired keep their last values, which can be the -1 presets.
                return "Error in load combination calculations, load controlled condition. Check input. ";
            }

            return "";
        }

        /// <summary>
        /// Returns the combined utility for moment, axial force and pressure at trial thickness
        /// t_nom. The sign of p_d chooses between a containment-based and a collapse-based
        /// capacity. q_h, the D/t-dependent factor and alpha_p adjust the plastic capacities. In
        /// "utility" mode the intermediate values are stored.
        /// </summary>
        public double UtilityLoadCombLCC(double M_d, double S_d, double p_d, double t_nom, double f_y, double f_u, bool Corr, double f_o, double Emod, double Poiss, double g_m,
            double g_SC, string calc)
        {
            //Declaration of variables inside the function
            double tComb;
            // p_c is set on both pressure branches before it is used.
            double p_c = 0;
            double q_h;
            double p_p;
            double p_e, p_d_nodim2, alpha_p;
            double Sc;

            //Calculation of code thickness:
            double tCode = Calculations.Calculator.CodeThickness(t_nom, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, "LoadComb");

            // The diameter is either the given OD or the ID plus two trial thicknesses.
            double d;
            if (FENVARIOInputData.SteelDChk.ToLower().Equals("od"))
            { d = FENVARIOInputData.SteelD; }
            else //ID
            { d = FENVARIOInputData.SteelD + 2 * t_nom; }


            // A zero pressure difference takes the internal-pressure branch.
            if (p_d >= 0)
            {
                // Containment resistance is computed from yield and from tensile strength divided
                // by 1.15, and the lower one governs.
                p_p = Calculations.Calculator.PressureContainResistance(tCode, d, f_y);
                p_e = Calculations.Calculator.PressureContainResistance(tCode, d, f_u / 1.15);

                p_c = p_p < p_e ? p_p : p_e;

                // Dividing p_d by gamma_P undoes the factor applied in FENVARIOLoadCombLCC, so q_h
                // uses the unfactored pressure difference.
                q_h = p_d / Calculations.Calculator.gamma_P(FENVARIOInputData.SCLCombEmpty) / p_c * 2.0 / Math.Sqrt(3.0);

                if (calc.ToLower().Equals("utility"))
                {
                    Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Pp = p_c * 1e-5;
                }
            }
            else
            {
                // Under external overpressure the capacity is the characteristic collapse
                // pressure, and q_h is 0.
                double p_el = Calculations.Calculator.PressureElasticCollapse(tCode, d, Emod, Poiss);
                double p_pl = Calculations.Calculator.PressurePlasticCollapse(tCode, d, f_y, FENVARIOInputData.FabrFact);
                p_c = Calculations.Calculator.PressureCollapse(p_el, p_pl, f_y, d, tCode, f_o, Emod, Poiss);
                q_h = 0;

                if (calc.ToLower().Equals("utility"))
                {
                    Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Pp = p_c * 1e-5;
                }
            }

            // Example with d/tCode 30 and q_h 0.5: (0.4 + 0.5)·(60 − 30)/45 = 0.6. At d/t 15 the
            // middle formula equals the value of the first branch, and at 60 it is 0, so the curve
            // is continuous.
            if (d / tCode < 15)
            {
                p_d_nodim2 = 0.4 + q_h;
            }
            else if (d / tCode > 60)
            {
                p_d_nodim2 = 0.0;
            }
            else { p_d_nodim2 = (0.4 + q_h) * (60.0 - d / tCode) / 45.0; }

            // Example with the 0.6 above, f_u/f_y 535/450 and AnisFact 1: 1 − 0.6 + 0.6·1.189 ≈
            // 1.113.
            alpha_p = 1 - p_d_nodim2 + p_d_nodim2 * f_u * FENVARIOInputData.AnisFact / f_y;
            // The cap keeps alpha_p at most 1.2.
            if (alpha_p > 1.2) { alpha_p = 1.2; }

            // The design force and moment are normalised by the plastic capacities scaled by
            // alpha_p.
            Sc = S_d / Calculations.Calculator.AxialCapacity(f_y, d, tCode) / alpha_p;
            double Mc = M_d / Calculations.Calculator.MomentCapacity(f_y, d, tCode) / alpha_p;

            if (p_d >= 0)
            {
                // The pressure ratio is capped at 1 so that the square root below stays real.
                double pdc = Math.Abs(p_d / p_c / alpha_p);
                if (pdc > 1) { pdc = 1.0; }
                // Example with γ = g_SC·g_m 1.3, Sc 0.2, Mc 0.5 and pdc 0.6: 1.3·0.04 +
                // 1.3·0.5·0.8 + 0.36 = 0.932.
                tComb = g_SC * g_m * Sc * Sc + g_SC * g_m * Mc * Math.Sqrt(1 - pdc * pdc) + pdc * pdc;
            }
            else
            {
                double pdc = Math.Abs(p_d / p_c);
                // The external-pressure form squares the sum of the factored force and moment
                // terms and adds the squared factored collapse ratio.
                tComb = Math.Pow(g_SC * g_m * Sc * Sc + g_SC * g_m * Mc, 2) + Math.Pow(g_SC * g_m * pdc, 2);
            }
        
            // A negative combination is reported as 0.
            if (tComb < 0.0) { tComb = 0.0; }
            
            // Only the nominal-wall evaluation writes the capacities (scaled by 0.001), q_h, the
            // D/t factor and alpha_p.
            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.IntemediateData.TCodeLCC = tCode * 1000;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Mp = Calculations.Calculator.MomentCapacity(f_y, d, tCode) * 0.001;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Sp = Calculations.Calculator.AxialCapacity(f_y, d, tCode) * 0.001;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_q_h = q_h;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_beta = p_d_nodim2;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_alpha_c = alpha_p;
            }

            // This value is treated as the utility, and the caller's search drives it to 1.
            return tComb;
        }

        /// <summary>
        /// Returns the combined utility for the 2007 and 2017 versions. The sign of p_d only picks
        /// the branch. The pressure magnitudes come from the separate p_i and p_e, which hold the
        /// unfactored internal and external pressures.
        /// </summary>
        public double UtilityLoadCombLCC2007(double M_d, double S_d, double p_d, double p_e, double p_i, double t_nom, double f_y, double f_u, bool Corr, double f_o, double Emod, double Poiss, double g_m, double g_SC, string calc)
        {
            //Calculation of code thickness:
            double t_cond = Calculations.Calculator.CodeThickness(t_nom, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, "LoadComb");

            // The diameter is either the given OD or the ID plus two trial thicknesses.
            double d;
            if (FENVARIOInputData.SteelDChk.ToLower().Equals("od"))
            { d = FENVARIOInputData.SteelD; }
            else //ID
            { d = FENVARIOInputData.SteelD + 2 * t_nom; }

            // As in UtilityLoadCombLCC, the lower of the two containment resistances governs.
            double p_p = Calculations.Calculator.PressureContainResistance(t_cond, d, f_y);
            double p_e_C = Calculations.Calculator.PressureContainResistance(t_cond, d, f_u / 1.15);

            double p_c = p_p < p_e_C ? p_p : p_e_C;

            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Pp = p_c * 1e-5;
            }
            // The collapse capacity is always computed, but only the external-pressure branch
            // below uses it.
            double p_el = Calculations.Calculator.PressureElasticCollapse(t_cond, d, Emod, Poiss);
            double p_pl = Calculations.Calculator.PressurePlasticCollapse(t_cond, d, f_y, FENVARIOInputData.FabrFact);
            double p_cp = Calculations.Calculator.PressureCollapse(p_el, p_pl, f_y, d, t_cond, f_o, Emod, Poiss);

            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Pp = p_cp * 1e-5;
            }

            double q_h;
            // q_h is nonzero only when internal pressure exceeds external pressure.
            if (p_i >= p_e)
            {
                q_h = (p_i - p_e) / p_c * (2.0 / Math.Sqrt(3.0));
            }
            else
            {
                q_h = 0.0;
            }

            double beta, p_dEq;
            // Example: d/t_cond 30 gives (60 − 30)/90 ≈ 0.333. At d/t 15 the middle formula gives
            // 0.5 and at 60 it gives 0, so it joins both flat parts.
            if (d / t_cond < 15)
            {
                beta = 0.5;
            }
            else if (d / t_cond > 60)
            {
                beta = 0.00;
            }
            else { beta = (60 - d / t_cond) / 90; }

            // Unlike UtilityLoadCombLCC there is no anisotropy factor and no 1.2 cap. Example: β
            // 0.333 and f_u/f_y 1.189 give 1.063.
            double alpha_p = 1 - beta + beta * f_u / f_y;
            // At a pressure ratio of exactly 2/3 both expressions equal 1 − β, so the switch is
            // continuous.
            if ((p_i - p_e) / p_c < (2 / 3.0))
            {
                p_dEq = (1 - beta);
            }
            else
            {
                p_dEq = (1 - 3 * beta * (1 - (p_i - p_e) / p_c));
            }

            // The design force and moment are normalised by the plastic capacities scaled by
            // alpha_p.
            double Sc = S_d / Calculations.Calculator.AxialCapacity(f_y, d, t_cond) / alpha_p;
            double Mc = M_d / Calculations.Calculator.MomentCapacity(f_y, d, t_cond) / alpha_p;

            double tComb;
            if (p_d >= 0)
            {
                // The unfactored pressure ratio over alpha_p is capped at 1 and weighted by p_dEq.
                double pdc = Math.Abs((p_i - p_e) / p_c / alpha_p);
                if (pdc > 1) { pdc = 1; }
                tComb = Math.Pow(g_m * g_SC * Mc + Math.Pow(g_m * g_SC * Sc, 2), 2) + Math.Pow(p_dEq * pdc, 2);
            }
            else
            {
                // The external branch divides p_e alone, not the pressure difference, by the
                // collapse capacity.
                double pdc = Math.Abs(p_e / p_cp);
                tComb = Math.Pow(g_m * g_SC * Mc + Math.Pow(g_m * g_SC * Sc, 2), 2) + Math.Pow(g_m * g_SC * pdc, 2);
            }

            // A negative combination is reported as 0.
            if (tComb < 0) { tComb = 0; }
         
            // The nominal-wall evaluation stores the code thickness, the capacities scaled by
            // 0.001, q_h, β and alpha_p.
            if (calc.ToLower().Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.IntemediateData.TCodeLCC = t_cond * 1000;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Mp = Calculations.Calculator.MomentCapacity(f_y, d, t_cond) * 0.001;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_Sp = Calculations.Calculator.AxialCapacity(f_y, d, t_cond) * 0.001;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_q_h = q_h;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_beta = beta;
                Model.DataStructure.Data.ResultsData.IntemediateData.LCC_alpha_c = alpha_p;
            }
            return tComb;
        }

        /// <summary>
        /// Displacement-controlled combined check for design strain and pressure. It follows the
        /// structure of FENVARIOLoadCombLCC: internal pressure by condition, factored design
        /// strain, utility at the nominal wall, then the thickness search. It stores DCCUtility and
        /// DCCTmin in slot 0 for "a" and in slot 1 for any other LoadComb.
        /// </summary>
        public string FENVARIOLoadCombDCC(ref double Utility, ref double ThRequired, string LoadComb, ref string WarngMsg, int codeversion = 0)
        {
            //Declaration of variables used in code:        
            double p_i = 0;
            double e_d;
            double p_d = 0;
            // Preset to -1 so that the zero-strain exit returns -1 for both outputs.
            Utility = -1;
            ThRequired = -1;    //The function has to be estimated with utility as the parameter, because inside the function a numerical equation needs to be solved.

            // step only indexes the stored design strain DCC_ed.
            int step = LoadComb.Equals("a") ? 0 : 1;

            try
            {
                //Internal pressure:
                if (FENVARIOInputData.CondLoadComb.ToLower().Equals("empty")) { p_i = 0; }
                else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("system test"))
                {
                    // The system test pressure handling matches the load-controlled check: used as
                    // given in 2007 and 2017, divided by the incidental ratio in other versions.
                    if (codeversion == 2007 || codeversion == 2017) //2007 or 2017
                    {
                        p_i = FENVARIOInputData.TestRefPress + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.TestPressHeight);
                    }
                    else
                    {
                        p_i = FENVARIOInputData.TestRefPress / FENVARIOInputData.IncDesPresRatio + 9.81 * FENVARIOInputData.TestMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.TestPressHeight);
                    }
                }
                else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("operation"))
                {
                    // For operation the two version branches compute the same pressure, without
                    // the incidental ratio.
                    if (codeversion == 2007 || codeversion == 2017) //2007 or 2017
                    {
                        p_i = FENVARIOInputData.DesignRefPressure + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                    }
                    else
                    {
                        p_i = FENVARIOInputData.DesignRefPressure + 9.81 * FENVARIOInputData.DesignMassDens * (FENVARIOInputData.Depth + FENVARIOInputData.DesignPressHeight);
                    }
                }

                // Stored in bar before the clamp below.
                Model.DataStructure.Data.ResultsData.IntemediateData.DCCLocalPressure = p_i * 1e-5;

                if (p_i < 0) { p_i = 0; }

                //External pressure
                double p_e = 9.81 * FENVARIOInputData.ExtMassDens * FENVARIOInputData.Depth;
                // The external pressure clamp matches the other checks.
                if (p_e < 0) { p_e = 0; }

                //Differential pressure, which is the difference between internal pressure and external pressure:
                p_d = p_i - p_e;

                //Calculation of strain:
                double gamma_F = Calculations.Calculator.gamma_F(LoadComb, FENVARIOInputData.SCLCombEmpty);
                // The strain is factored like the moment in the load-controlled check.
                double gamma_E = Calculations.Calculator.gamma_E(LoadComb, FENVARIOInputData.SCLCombEmpty);
                double gamma_C = Calculations.Calculator.gamma_C(FENVARIOInputData.LoadEffFactor, FENVARIOInputData.SCLCombEmpty);
                double gamma_P = Calculations.Calculator.gamma_P(FENVARIOInputData.SCLCombEmpty);

                // The strains are fractions (ReadInput divides the percent input by 100). Example:
                // factors 1.1, 1.0 and 1.3 with efnc 0.002 and eenv 0.001 give e_d 0.0035. It is
                // stored ×100 as 0.35 percent. A design strain within tolerance of zero ends the
                // method with both outputs -1.
                e_d = gamma_F * gamma_C * FENVARIOInputData.efnc + gamma_E * FENVARIOInputData.eenv;
                Model.DataStructure.Data.ResultsData.IntemediateData.DCC_ed[step] = e_d * 100;

                //If strain is zero, utilization is set to null without further calculations.
                if (Math.Abs(e_d) < CommonData.Tolerance) { return ""; }

                //Eventually modified differential pressure
                if (p_i > p_e)
                { p_d = gamma_P * p_d; }

                //Calculation of code values:
                double f_y = Calculations.Calculator.CharYieldStress(FENVARIOInputData.SMYS, FENVARIOInputData.FyTemp, FENVARIOInputData.DerateLCombEmpty == 1, Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.CondLoadComb));
                // Yield strength uses Alpha_U with the condition string. The partial factors use
                // the load-combination safety class.
                double g_m = Calculations.Calculator.gamma_m(FENVARIOInputData.SCLCombEmpty);
                double g_SC = Calculations.Calculator.gamma_SC("LoadComb", FENVARIOInputData.SCLCombEmpty);
                // The strain factor also depends on the code version passed through from
                // Calculate.
                double g_eps = Calculations.Calculator.gamma_eps(FENVARIOInputData.SupplU, FENVARIOInputData.SCLCombEmpty, codeversion);
                Model.DataStructure.Data.ResultsData.IntemediateData.DCC_g_e = g_eps;

                // p_d carries the gamma_P factor when internal pressure dominates. p_i and p_e go
                // in unfactored for the ratio terms of the 2007 and 2017 formulas.
                Utility = UtilityLoadCombDCC(e_d, p_d, FENVARIOInputData.SteelTh, f_y, 0, FENVARIOInputData.CorrLCombEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, g_eps, "utility", p_i, p_e, codeversion);
                double InstUtil = Utility;

                // The utility is stored before the search, and this check has no free-span early
                // return.
                if (LoadComb.Equals("a"))
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.DCCUtility[0] = Utility;
                }
                else
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.DCCUtility[1] = Utility;
                }

                // The same damped fixed-point search as the other checks, with tolerance 0.0004.
                double t_min = FENVARIOInputData.SteelTh * Math.Pow(Math.Abs(InstUtil), 0.1);
                int i = 1;
                while (Math.Abs(InstUtil - 1) > 0.0004)
                {
                    t_min *= Math.Pow(Math.Abs(InstUtil), 0.1);
                    InstUtil = UtilityLoadCombDCC(e_d, p_d, t_min, f_y, 0, FENVARIOInputData.CorrLCombEmpty == 1, FENVARIOInputData.Ovality, FENVARIOInputData.Emod, FENVARIOInputData.Poiss, g_m, g_SC, g_eps, "tmin", p_i, p_e, codeversion);

                    i = i + 1;
                    // In the strain-capacity formulas, ep changes sign when tCode/d drops below
                    // 0.01, so on the internal-pressure branch a non-positive utility signals a
                    // wall thinner than 1 % of the diameter. The search stops with the last trial
                    // thickness, and the warning is added once.
                    if (InstUtil <= 0)
                    {
                        if (WarngMsg.Contains("Load interaction (DCC): T_req (- T_corr) < 0.01*OD."))
                        { break; }

                        WarngMsg += "Load interaction (DCC): T_req (- T_corr) < 0.01*OD.\r\n";
                        break;
                    }

                    // The iteration limit gives the usual sentinel -0.001 m and a single warning.
                    if (i > 1500)
                    {
                        if (!WarngMsg.Contains("Load interaction (DCC): Minimum required nominal thickness "))
                        { WarngMsg += "Load interaction (DCC): Minimum required nominal thickness not found; may be very small or very large.\r\n"; }
                        t_min = -0.001;
                        break;
                    }
                }

                // The thickness is reported in millimetres. After the ≤ 0 break it is the last
                // trial value, not the sentinel.
                ThRequired = t_min;
                if (LoadComb.Equals("a"))
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.DCCTmin[0] = ThRequired * 1000;
                }
                else
                {
                    Model.DataStructure.Data.ResultsData.FenvarioResults.DCCTmin[1] = ThRequired * 1000;
                }
            }
            catch (Exception)
            {
                // Utility and ThRequired keep their last values, which can be the -1 presets.
                return "Error in load combination calculations, displacement controlled condition. Check input.";
            }

            return "";
        }

        /// <summary>
        /// Returns the strain-based utility at trial thickness t_nom. The branch comes from the
        /// code version (2007, 2017, other) and the sign of p: internal overpressure uses design
        /// strain over a pressure-adjusted strain capacity, and external overpressure adds a
        /// collapse-pressure term to a strain term raised to 0.8. In "utility" mode it records hoop
        /// stress and the strain capacity.
        /// </summary>
        public double UtilityLoadCombDCC(double e_d, double p, double t_nom, double f_y, double f_u, bool Corr, double f_o, double Emod, double Poiss, double g_m, double g_SC, double g_eps, string calc, double p_i, double p_e, int codeversion = 0)
        {
            //Declaration of variables used in code:
            double utility;
            // Only the internal-pressure branches set hoopStress. Under external overpressure the
            // reported hoop stress is 0.
            double hoopStress = 0;
            double ep;
            double pE;

            //Calculation of code thickness:
            double tCode = Calculations.Calculator.CodeThickness(t_nom, FENVARIOInputData.ThickFabr, FENVARIOInputData.ThickFabrChk, FENVARIOInputData.ThickCorr, Corr, "LoadComb");

            // The diameter is either the given OD or the ID plus two trial thicknesses.
            double d;
            if (FENVARIOInputData.SteelDChk.ToLower().Equals("od"))
            { d = FENVARIOInputData.SteelD; }
            else  //ID
            { d = FENVARIOInputData.SteelD + 2 * t_nom; }

            if (codeversion == 2007)
            {
                if (p >= 0)
                {
                    // Example: p 10e6 Pa, d 0.3239 m and tCode 0.02 m give 10e6·0.3039/0.04 ≈ 76e6
                    // Pa, reported as 76 MPa.
                    hoopStress = p * (d - tCode) / 2.0 / tCode;
                    double pMEq = PET.EngineeringModels.Calculations.Calculator.PressureContainResistance(tCode, d, f_y);
                    double pEq = PET.EngineeringModels.Calculations.Calculator.PressureContainResistance(tCode, d, PET.EngineeringModels.Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, FENVARIOInputData.DerateCollapseEmpty == 1, PET.EngineeringModels.Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCCollapseEmpty)) / 1.15);
                    
                    // The containment resistance used as pE is the lower of the yield-based and
                    // the tensile/1.15-based values. The tensile strength comes from the collapse
                    // safety class inputs.
                    pE = pMEq < pEq ? pMEq : pEq;

                    // Example with tCode/d 0.05, no pressure, HardFact 0.9 and GirthWeldFact 1:
                    // 0.78·0.04·0.9^-1.5 ≈ 0.0365. The internal pressure term raises it by the
                    // factor 1 + 5.75·(p_i − p_e)/pE.
                    ep = 0.78 * (tCode / d - 0.01) * (1.0 + 5.75 * (p_i - p_e) / pE) * Math.Pow(FENVARIOInputData.HardFact, -1.5) * FENVARIOInputData.GirthWeldFact;

                    //Utility:
                    utility = e_d / ep * g_eps;
                }
                else
                {
                    double p_el = Calculations.Calculator.PressureElasticCollapse(tCode, d, Emod, Poiss);
                    double p_pl = Calculations.Calculator.PressurePlasticCollapse(tCode, d, f_y, FENVARIOInputData.FabrFact);
                    pE = Calculations.Calculator.PressureCollapse(p_el, p_pl, f_y, d, tCode, f_o, Emod, Poiss);

                    // Under external overpressure the strain capacity has no pressure term.
                    // Pressure enters the utility through p_e/pE instead.
                    ep = 0.78 * (tCode / d - 0.01) * Math.Pow(FENVARIOInputData.HardFact, -1.5) * FENVARIOInputData.GirthWeldFact;

                    //Utility:
                    utility = Math.Pow(e_d / ep * g_eps, 0.8) + p_e / pE * g_SC * g_m;
                }
            }
            else if (codeversion == 2017)
            {
                // The 2017 strain capacity uses (0.85/HardFact)^1.5 in place of
                // 0.78·HardFact^-1.5, and a quadratic pressure factor Cp.
                if (p >= 0)  //Internal overpressure
                {
                    hoopStress = p * (d - tCode) / 2.0 / tCode;
                    double pMEq = PET.EngineeringModels.Calculations.Calculator.PressureContainResistance(tCode, d, f_y);
                    double pEq = PET.EngineeringModels.Calculations.Calculator.PressureContainResistance(tCode, d, PET.EngineeringModels.Calculations.Calculator.CharUltimateStrength(FENVARIOInputData.SMTS, FENVARIOInputData.FuTemp, FENVARIOInputData.DerateCollapseEmpty == 1, PET.EngineeringModels.Calculations.Calculator.Alpha_U(FENVARIOInputData.SupplU, FENVARIOInputData.SCCollapseEmpty)) / 1.15);
                    
                    pE = pMEq < pEq ? pMEq : pEq;

                    // Example: tCode/d 0.05, HardFact 0.9 and GirthWeldFact 1 give
                    // 0.04·(0.944)^1.5 ≈ 0.0367.
                    ep = (tCode / d - 1.0 / 100.0) * Math.Pow(0.85 / FENVARIOInputData.HardFact, 1.5) * FENVARIOInputData.GirthWeldFact;

                    // Example: a pressure ratio of 0.3 gives Cp = 1 + 6.667·0.09 = 1.6.
                    double Cp = 1.0 + 20.0 / 3.0 * Math.Pow((p_i - p_e) / pE, 2); //Internal overpressure correction factor

                    // The Luder comparison is case-sensitive, so only the exact text "Yes" applies
                    // the reduction.
                    if (FENVARIOInputData.Luder.Equals("Yes"))
                    {
                        // Above 0.025 the capacity is kept. Below 0.015 it is scaled by 0.6. In
                        // between the factor rises linearly from 0.6 to 1.0. Example: ep·Cp 0.02
                        // gets 0.6 + 40·0.005 = 0.8 and becomes 0.016.
                        if (ep * Cp > 0.025) { ep *= Cp; }
                        else if (ep * Cp < 0.015) { ep = ep * Cp * 0.60; }
                        else { ep = ep * Cp * (0.6 + 40.0 * (ep * Cp - 0.015)); }
                    }
                    else
                    {
                        ep *= Cp;
                    }

                    //Utility:
                    utility = e_d / ep * g_eps;

                }
                else //External overpressure
                {
                    // In the external-pressure branch Cp is fixed at 1, so only the Luder
                    // reduction can change ep.
                    double p_el = Calculations.Calculator.PressureElasticCollapse(tCode, d, Emod, Poiss);
                    double p_pl = Calculations.Calculator.PressurePlasticCollapse(tCode, d, f_y, FENVARIOInputData.FabrFact);
                    pE = Calculations.Calculator.PressureCollapse(p_el, p_pl, f_y, d, tCode, f_o, Emod, Poiss);
               
                    ep = (tCode / d - 1.0 / 100.0) * Math.Pow(0.85 / FENVARIOInputData.HardFact, 1.5) * FENVARIOInputData.GirthWeldFact;

                    double Cp = 1; //Internal overpressure correction factor

                    if (FENVARIOInputData.Luder.Equals("Yes"))
                    {
                        if (ep * Cp > 0.025) { ep = ep * Cp; }
                        else if (ep * Cp < 0.015) { ep = ep * Cp * 0.60; }
                        else { ep = ep * Cp * (0.6 + 40.0 * (ep * Cp - 0.015)); }
                    }
                    else
                    {
                        ep = ep * Cp;
                    }

                    //Utility:
                    utility = Math.Pow(e_d / ep * g_eps, 0.8) + p_e / pE * g_SC * g_m;

                }
            }
            else if (p >= 0)  //Internal overpressure
            {
                // Other versions, including the default 0, use the hoop stress over yield rather
                // than a pressure ratio to raise the strain capacity.
                hoopStress = p * (d - tCode) / 2.0 / tCode;

                // Example: hoop stress 76e6 Pa and f_y 450e6 Pa raise the capacity by 1 + 5·0.169
                // ≈ 1.84.
                ep = 0.78 * (tCode / d - 0.01) * (1.0 + 5.0 * hoopStress / f_y) * Math.Pow(FENVARIOInputData.HardFact, -1.5) * FENVARIOInputData.GirthWeldFact;

                //Utility:
                utility = e_d / ep * g_eps;
            }
            else //External overpressure
            {
                double p_el = Calculations.Calculator.PressureElasticCollapse(tCode, d, Emod, Poiss);
                double p_pl = Calculations.Calculator.PressurePlasticCollapse(tCode, d, f_y, FENVARIOInputData.FabrFact);
                pE = Calculations.Calculator.PressureCollapse(p_el, p_pl, f_y, d, tCode, f_o, Emod, Poiss);

                ep = 0.78 * (tCode / d - 0.01) * Math.Pow(FENVARIOInputData.HardFact, -1.5) * FENVARIOInputData.GirthWeldFact;

                //Utility:
                utility = Math.Pow(e_d / ep * g_eps, 0.8) + p_e / pE * g_SC * g_m;
            }

            // Only the nominal-wall evaluation stores hoop stress in MPa and ep in percent.
            if (calc.Equals("utility"))
            {
                Model.DataStructure.Data.ResultsData.IntemediateData.DCC_HoopStress = hoopStress * 1E-6;
                Model.DataStructure.Data.ResultsData.IntemediateData.DCC_ep = ep * 100;
            }

            // The caller's thickness search drives this value towards 1.
            return utility;
        }

        /// <summary>
        /// Overwrites the load-controlled inputs for a single combined check: internal pressure
        /// data, functional moment and axial force with zero environmental parts, load effect
        /// factor, depth, condition, safety class and flags. The parameter d is stored as the
        /// depth. Mom and Seff go straight into Mfnc and Sfnc, so they must use the scale ReadInput
        /// gives those fields (profile value ×1000).
        /// </summary>
        public void FENVARIO_SetInputLCC(double Mom, double Seff, double d, double p_i, double z_i, double rho_i, double g_C, string SC, string Cond, bool Corr, bool Derated)
        {
            // The pressure must be in Pa, matching ReadInput's conversion of DesignRefPressure.
            FENVARIOInputData.DesignRefPressure = p_i;
            FENVARIOInputData.DesignPressHeight = z_i;
            FENVARIOInputData.DesignMassDens = rho_i;

            FENVARIOInputData.Mfnc = Mom;
            // The environmental moment and force are zeroed, so M_d and S_d come from the
            // functional loads alone.
            FENVARIOInputData.Menv = 0;
    
            FENVARIOInputData.Sfnc = Seff;
            FENVARIOInputData.Senv = 0;
            FENVARIOInputData.LoadEffFactor = g_C;
            FENVARIOInputData.Depth = d;

            // Condition and safety class are strings matched without case in the check methods,
            // for example "operation" or "empty".
            FENVARIOInputData.CondLoadComb = Cond;
            FENVARIOInputData.SCLCombEmpty = SC;
            FENVARIOInputData.CorrLCombEmpty = Corr ? 1 : 0;
            FENVARIOInputData.DerateLCombEmpty = Derated ? 1 : 0;
        }

        /// <summary>
        /// Prepares the displacement-controlled check for a single functional strain (a fraction,
        /// as stored in efnc) with no pressure, corrosion, temperature derating or depth. With
        /// condition "empty" and Depth 0, both p_i and p_e are 0, so UtilityLoadCombDCC takes its
        /// internal-pressure branch with zero hoop stress.
        /// </summary>
        public void FENVARIO_SetInputStinger(double Strain)
        {
            // Corrosion allowance and temperature derating are zeroed, so code thickness and
            // strengths depend only on the remaining profile values.
            FENVARIOInputData.ThickCorr = 0;
            FENVARIOInputData.FyTemp = 0;
            FENVARIOInputData.FuTemp = 0;
            
            FENVARIOInputData.DesignRefPressure = 0;
            FENVARIOInputData.DesignPressHeight = 0;
            FENVARIOInputData.DesignMassDens = 0;
            
            // The strain goes straight into efnc, which ReadInput fills as a fraction, and the
            // environmental strain is zeroed.
            FENVARIOInputData.efnc = Strain;
            FENVARIOInputData.eenv = 0;
            // A factor of 1.0 passes the functional strain through gamma_C (subject to that
            // helper) without change.
            FENVARIOInputData.LoadEffFactor = 1.0;
            FENVARIOInputData.Depth = 0;

            // Condition "empty" makes both check methods set p_i to 0, and the safety class string
            // is "low".
            FENVARIOInputData.CondLoadComb = "empty";
            FENVARIOInputData.SCLCombEmpty = "low";
            FENVARIOInputData.CorrLCombEmpty = 0;
            FENVARIOInputData.DerateLCombEmpty = 0;
        }

        /// <summary>
        /// Same setup as FENVARIO_SetInputStinger, except for the load effect factor passed to
        /// gamma_C.
        /// </summary>
        public void FENVARIO_SetInputReel(double Strain)
        {
            FENVARIOInputData.ThickCorr = 0;
            FENVARIOInputData.FyTemp = 0;
            FENVARIOInputData.FuTemp = 0;
            FENVARIOInputData.DesignRefPressure = 0;
            FENVARIOInputData.DesignPressHeight = 0;
            FENVARIOInputData.DesignMassDens = 0;
            FENVARIOInputData.efnc = Strain;
            FENVARIOInputData.eenv = 0;
            // This factor of 0.82 is the only value that differs from the stinger setup.
            FENVARIOInputData.LoadEffFactor = 0.82;
            FENVARIOInputData.Depth = 0;

            FENVARIOInputData.CondLoadComb = "empty";
            FENVARIOInputData.SCLCombEmpty = "low";
            FENVARIOInputData.CorrLCombEmpty = 0;
            FENVARIOInputData.DerateLCombEmpty = 0;
        }

        /// <summary>
        /// Loads every input from the profile at Data.ProfileIndex into FENVARIOInputData,
        /// converting to SI units, and derives OD, ID and several display and reference fields. It
        /// resets any earlier SetInput overrides and clears the free-span flag, so it must run
        /// before those. Numeric fields come from GetDoubleValue, flags from GetLongValue and
        /// choices from GetStringValue.
        /// </summary>
        public static void FENVARIO_ReadInput()
        {
            //Thickness fabrication:
            FENVARIOInputData.ThickFabrChk = Model.DataStructure.ProfileDataOperations.GetStringValue("ThickFabrUnit", Model.DataStructure.Data.ProfileIndex);
            
            // "[%]" turns the tolerance into a fraction (12.5 becomes 0.125). Any other unit text
            // is treated as millimetres and converted to metres (1 becomes 0.001).
            if (FENVARIOInputData.ThickFabrChk.ToLower().Equals("[%]"))
            { FENVARIOInputData.ThickFabr = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThickFabr", Model.DataStructure.Data.ProfileIndex) * 0.01; }
            else //"[mm]"
            { FENVARIOInputData.ThickFabr = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThickFabr", Model.DataStructure.Data.ProfileIndex) * 0.001; }

            // Corrosion allowance is converted from millimetres to metres.
            FENVARIOInputData.ThickCorr = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThickCorr", Model.DataStructure.Data.ProfileIndex) * 0.001;

            //Geometrical and Material properties of the pipe:   
            FENVARIOInputData.SteelTh = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThicknessNom", Model.DataStructure.Data.ProfileIndex) * 0.001;
            // Nominal thickness and diameter are converted from millimetres to metres.
            FENVARIOInputData.SteelD = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Diameter", Model.DataStructure.Data.ProfileIndex) * 0.001;
            FENVARIOInputData.SteelDChk = Model.DataStructure.ProfileDataOperations.GetStringValue("OdIdChoice", Model.DataStructure.Data.ProfileIndex);

            // Example with an OD input of 0.3239 m and a wall of 0.0206 m: ID = 0.2827 m. With an
            // ID input the given value is the ID and the OD adds two walls.
            if (FENVARIOInputData.SteelDChk.ToLower().Equals("od"))
            {
                FENVARIOInputData.SteelOD = FENVARIOInputData.SteelD;
                FENVARIOInputData.SteelID = FENVARIOInputData.SteelOD - 2 * FENVARIOInputData.SteelTh;
            }
            else //ID
            {
                FENVARIOInputData.SteelOD = FENVARIOInputData.SteelD + 2 * FENVARIOInputData.SteelTh;
                FENVARIOInputData.SteelID = FENVARIOInputData.SteelD;
            }
            FENVARIOInputData.FabrFact = Model.DataStructure.ProfileDataOperations.GetDoubleValue("FabrFact", Model.DataStructure.Data.ProfileIndex);
            // Ovality is converted from percent to a fraction, and the elastic modulus from GPa to
            // Pa.
            FENVARIOInputData.Ovality = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Ovality", Model.DataStructure.Data.ProfileIndex) * 0.01;
            FENVARIOInputData.Emod = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Emod", Model.DataStructure.Data.ProfileIndex) * 1e9;
            FENVARIOInputData.Poiss = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Poiss", Model.DataStructure.Data.ProfileIndex);

            //Design, Test, and Operation properties:
            FENVARIOInputData.DesignRefPressure = Model.DataStructure.ProfileDataOperations.GetDoubleValue("DesignRefPressure", Model.DataStructure.Data.ProfileIndex) * 1.0E5;
            // Reference pressures are converted from bar to Pa, and the result methods convert
            // back with 1e-5. Example: 150 bar becomes 1.5e7 Pa.
            FENVARIOInputData.IncDesPresRatio = Model.DataStructure.ProfileDataOperations.GetDoubleValue("IncDesPresRatio", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DesignMassDens = Model.DataStructure.ProfileDataOperations.GetDoubleValue("DesignMassDens", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.Depth = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Depth", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DesignPressHeight = Model.DataStructure.ProfileDataOperations.GetDoubleValue("DesignPressHeight", Model.DataStructure.Data.ProfileIndex);            
            FENVARIOInputData.ExtMassDens = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ExtMassDens", Model.DataStructure.Data.ProfileIndex);
            // SMYS, SMTS and the temperature reductions are converted from MPa to Pa.
            FENVARIOInputData.SMYS = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SMYS", Model.DataStructure.Data.ProfileIndex) * 1e6;
            FENVARIOInputData.SMTS = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SMTS", Model.DataStructure.Data.ProfileIndex) * 1e6;
            FENVARIOInputData.FyTemp = Model.DataStructure.ProfileDataOperations.GetDoubleValue("FyTemp", Model.DataStructure.Data.ProfileIndex) * 1e6;
            FENVARIOInputData.FuTemp = Model.DataStructure.ProfileDataOperations.GetDoubleValue("FuTemp", Model.DataStructure.Data.ProfileIndex) * 1e6;
            // The test reference pressure is converted from bar to Pa.
            FENVARIOInputData.TestRefPress = Model.DataStructure.ProfileDataOperations.GetDoubleValue("TestRefPress", Model.DataStructure.Data.ProfileIndex) * 1e5;
            FENVARIOInputData.TestMassDens = Model.DataStructure.ProfileDataOperations.GetDoubleValue("TestMassDens", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.TestPressHeight = Model.DataStructure.ProfileDataOperations.GetDoubleValue("TestPressHeight", Model.DataStructure.Data.ProfileIndex);

            //Load combination calculations:
            FENVARIOInputData.LoadEffFactor = Model.DataStructure.ProfileDataOperations.GetDoubleValue("LoadEffFactor", Model.DataStructure.Data.ProfileIndex);
            // Moments and axial forces are scaled by 1000. Results later multiply by 0.001, so the
            // reported values equal the profile input.
            FENVARIOInputData.MfEmpty = Model.DataStructure.ProfileDataOperations.GetDoubleValue("MfEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.MeEmpty = Model.DataStructure.ProfileDataOperations.GetDoubleValue("MeEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.SfEmpty = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SfEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.SeEmpty = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SeEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.AnisFact = Model.DataStructure.ProfileDataOperations.GetDoubleValue("AnisFact", Model.DataStructure.Data.ProfileIndex);
            // Mfnc and MfEmpty come from the same key, so they hold the same value. M_F below is
            // that value divided back to the profile scale.
            FENVARIOInputData.Mfnc = Model.DataStructure.ProfileDataOperations.GetDoubleValue("MfEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.M_F = FENVARIOInputData.Mfnc * 0.001;
            FENVARIOInputData.Menv = Model.DataStructure.ProfileDataOperations.GetDoubleValue("MeEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.M_E = FENVARIOInputData.Menv * 0.001;
            FENVARIOInputData.Sfnc = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SfEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.S_F = FENVARIOInputData.Sfnc * 0.001;
            FENVARIOInputData.Senv = Model.DataStructure.ProfileDataOperations.GetDoubleValue("SeEmpty", Model.DataStructure.Data.ProfileIndex) * 1000;
            FENVARIOInputData.S_E = FENVARIOInputData.Senv * 0.001;
            // Strains are converted from percent to fractions. e_F and e_e hold them back in
            // percent.
            FENVARIOInputData.efnc = Model.DataStructure.ProfileDataOperations.GetDoubleValue("EfEmpty", Model.DataStructure.Data.ProfileIndex) * 0.01;
            FENVARIOInputData.e_F = FENVARIOInputData.efnc * 100;
            FENVARIOInputData.eenv = Model.DataStructure.ProfileDataOperations.GetDoubleValue("EeEmpty", Model.DataStructure.Data.ProfileIndex) * 0.01;
            FENVARIOInputData.e_e = FENVARIOInputData.eenv * 100;
            FENVARIOInputData.GirthWeldFact = Model.DataStructure.ProfileDataOperations.GetDoubleValue("GirthWeldFact", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.HardFact = Model.DataStructure.ProfileDataOperations.GetDoubleValue("HardFact", Model.DataStructure.Data.ProfileIndex);

            //Boolean inputs (model factors, derating, and combinations):
            FENVARIOInputData.CondCollapse = "empty";
            FENVARIOInputData.CondPropBuck = "empty";

            // These long flags are later compared with 1. Any other stored value counts as off.
            FENVARIOInputData.DeratePropBuEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("DeratePropBuEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CorrPropBuEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("CorrPropBuEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DerateCollapseEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("DerateCollapseEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CorrCollapseEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("CorrCollapseEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CorrBurstDesign = Model.DataStructure.ProfileDataOperations.GetLongValue("CorrBurstDesign", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DerateBurstDesign = Model.DataStructure.ProfileDataOperations.GetLongValue("DerateBurstDesign", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CorrBurstTest = Model.DataStructure.ProfileDataOperations.GetLongValue("CorrBurstTest", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DerateBurstTest = Model.DataStructure.ProfileDataOperations.GetLongValue("DerateBurstTest", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.DerateLCombEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("DerateLCombEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CorrLCombEmpty = Model.DataStructure.ProfileDataOperations.GetLongValue("CorrLCombEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.SupplU = Model.DataStructure.ProfileDataOperations.GetStringValue("SupplU", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.Luder = Model.DataStructure.ProfileDataOperations.GetStringValue("Luder", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.SCPropBuEmpty = Model.DataStructure.ProfileDataOperations.GetStringValue("SCPropBuEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.SCCollapseEmpty = Model.DataStructure.ProfileDataOperations.GetStringValue("SCCollapseEmpty", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.SCBurstDesign = Model.DataStructure.ProfileDataOperations.GetStringValue("SCBurstDesign", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.CondLoadComb = Model.DataStructure.ProfileDataOperations.GetStringValue("CondLComb", Model.DataStructure.Data.ProfileIndex);
            FENVARIOInputData.SCLCombEmpty = Model.DataStructure.ProfileDataOperations.GetStringValue("SCLCombEmpty", Model.DataStructure.Data.ProfileIndex);
            // Cleared here, so a free-span caller must set it after this call for
            // FENVARIOLoadCombLCC to stop after the nominal utility.
            FENVARIOInputData.CodeCheckFromFreeSpanModule = false;

            //Model factors:
            FENVARIOInputData.MatFactorDesign = 0.96;
            // The design material factor is 0.96 and becomes 1.00 when SupplU equals "yes" without
            // regard to case. The test factor is 1.00.
            FENVARIOInputData.MatFactorTest = 1.00;

            if (Model.DataStructure.ProfileDataOperations.GetStringValue("SupplU", Model.DataStructure.Data.ProfileIndex).ToLower().Equals("yes"))
            {
                FENVARIOInputData.MatFactorDesign = 1.00;
            }

            // IncDesPresRatioTest is fixed at 1, while the test pressure formulas above never
            // apply a ratio.
            FENVARIOInputData.IncDesPresRatioTest = 1;

            bool corr = FENVARIOInputData.CorrBurstDesign == 1;
            // The burst design flags are also kept as "YES"/"NO" text.
            FENVARIOInputData.CorrBurstOper = corr ? "YES" : "NO";
            bool derated = FENVARIOInputData.DerateBurstDesign == 1;
            FENVARIOInputData.DerBurstOper = derated ? "YES" : "NO";

            // Stored as the upper-case text "SYSTEM TEST".
            FENVARIOInputData.SCBurstTest = "system test".ToUpper();

            //Define variables based on condition for load combination calculations:
            if (FENVARIOInputData.CondLoadComb.ToLower().Equals("operation"))
            {
                // For operation the load-combination reference values come from the design inputs,
                // with the pressure converted back to bar.
                FENVARIOInputData.MatFactorLCC = FENVARIOInputData.MatFactorDesign;
                FENVARIOInputData.LCCRefPressure = FENVARIOInputData.DesignRefPressure * 1E-5;
                FENVARIOInputData.LCCRefHeight = FENVARIOInputData.DesignPressHeight;
                FENVARIOInputData.LCCMassDens = FENVARIOInputData.DesignMassDens;
            }
            else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("system test"))
            {
                FENVARIOInputData.MatFactorLCC = FENVARIOInputData.MatFactorTest;
                // For system test they come from the test inputs.
                FENVARIOInputData.LCCRefPressure = FENVARIOInputData.TestRefPress * 1E-5;
                FENVARIOInputData.LCCRefHeight = FENVARIOInputData.TestPressHeight;
                FENVARIOInputData.LCCMassDens = FENVARIOInputData.TestMassDens;
            }
            else if (FENVARIOInputData.CondLoadComb.ToLower().Equals("empty"))
            {
                // For empty the reference pressure, height and density are zero. A condition
                // matching none of the three texts leaves these fields as the previous call set
                // them.
                FENVARIOInputData.MatFactorLCC = FENVARIOInputData.MatFactorDesign;
                FENVARIOInputData.LCCRefPressure = 0;
                FENVARIOInputData.LCCRefHeight = 0;
                FENVARIOInputData.LCCMassDens = 0;
            }
        }
    }
}

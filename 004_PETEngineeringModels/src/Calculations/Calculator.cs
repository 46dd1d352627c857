/*
 * Collects the numeric formulas used by the pipeline engineering models: design factors chosen
 * from option strings, wall-thickness and pressure resistances, collapse and propagation
 * pressures, upheaval buckling, wave kinematics fits, free-span onset velocities, anode quantities
 * for cathodic protection, and small math helpers. Most methods are pure functions of their
 * arguments. UtilityBurst and OverallOuterDiameter read the current profile from the shared
 * profile data store, the free-span methods read FreeSpanInputData, and GetWeightsAndDiameters
 * drives the weight-and-volume model. UtilityBurst and GetWeightsAndDiameters also read or write
 * shared result arrays. A typical burst check feeds Alpha_U into CharYieldStress and
 * CharUltimateStrength and takes gamma_m and gamma_SC, then hands all of these to UtilityBurst,
 * which calls CodeThickness and PressureContainResistance.
 */
using System;
namespace PET.EngineeringModels.Calculations
{
    public static class Calculator
    {
        /// <summary>
        /// Returns 1 when addMaterialReq is "yes" in any case. Otherwise it returns 1 for a "system
        /// test" condition and 0.96 for anything else, so ("No", "Operation") gives 0.96. condition
        /// is only read when the first test fails.
        /// </summary>
        public static double Alpha_U(string addMaterialReq, string condition)
        {
            //Material strength factor
            //Only for LTA and ECA

            if (addMaterialReq.ToLower().Equals("yes"))
                return 1;
            else
            {
                if (condition.ToLower().Equals("system test"))
                    return 1;

                return 0.96;
            }
        }

        /// <summary>
        /// Subtracts the derating from SMYS only when derated is true, then scales by alphaU. For
        /// example (450e6, 30e6, true, 0.96) gives 420e6 × 0.96 = 403.2e6.
        /// </summary>
        public static double CharYieldStress(double smys, double ysDerated, bool derated, double alphaU)
        {
            //Characteristic yield stress

            if (derated)
                return (smys - ysDerated) * alphaU;
            else
                return smys * alphaU;
        }

        /// <summary>
        /// Same pattern as CharYieldStress, with an extra factor alphaA that defaults to 1 and so
        /// leaves the result unchanged when it is omitted.
        /// </summary>
        public static double CharUltimateStrength(double smts, double tsDerated, bool derated, double alphaU, double alphaA = 1.0)
        {
            //Characteristic ultimate strength

            if (derated)
                return (smts - tsDerated) * alphaU * alphaA;
            else
                return smts * alphaU * alphaA;
        }

        /// <summary>
        /// Only the exact text "allfactors=1", compared in lower case, switches the material factor
        /// to 1. Every other string, including an unknown one, gets 1.15.
        /// </summary>
        public static double gamma_m(string safetyClass)
        {
            if (safetyClass.ToLower().Equals("allfactors=1"))
                return 1.0;
            else
                return 1.15;
        }

        /// <summary>
        /// Burst uses one set of four values and every other limit state uses a second set. Both
        /// sets map "low" and "system test" to the same value.
        /// </summary>
        public static double gamma_SC(string limitState, string safetyClass)
        {
            //Safety class factor

            if (limitState.ToLower().Equals("burst"))
            {
                if (safetyClass.ToLower().Equals("low"))
                    return 1.046;
                else if (safetyClass.ToLower().Equals("medium"))
                    return 1.138;
                else if (safetyClass.ToLower().Equals("high"))
                    return 1.308;
                else if (safetyClass.ToLower().Equals("system test"))
                    return 1.046;
            }
            else
            {
                if (safetyClass.ToLower().Equals("low"))
                    return 1.04;
                else if (safetyClass.ToLower().Equals("medium"))
                    return 1.14;
                else if (safetyClass.ToLower().Equals("high"))
                    return 1.26;
                else if (safetyClass.ToLower().Equals("system test"))
                    return 1.04;
            }
            // Reached when the safety class matches none of the four names, in either branch, so
            // an unknown class silently gives a factor of 1.
            return 1;
        }

        /// <summary>
        /// Computes the pressure containment resistance from wall thickness T, outer diameter od
        /// and strength f, scaled by 2/√3.
        /// </summary>
        public static double PressureContainResistance(double T, double od, double f)
        {
            //Pressure containment resistance

            if ((od - T) <= 0)
                return 0;

            // For example T = 0.02 and od = 0.5 give 2·0.02/0.48 = 0.0833. With f = 400e6 this
            // gives 33.3e6, and times 1.1547 about 38.5e6.
            return (2 * T / (od - T)) * f * (2 / Math.Sqrt(3));
        }

        /// <summary>
        /// Returns the nominal thickness minus the fabrication allowance and, when corrChk is true,
        /// minus tCorr. The tolerance is only counted for burst, or for collapse when code is 2007
        /// or 2017.
        /// </summary>
        public static double CodeThickness(double tNom, double tFab, string tFabCheck, double tCorr, bool corrChk, string limitState, int code = 0)
        {
            double tFabVal;
            double tFabTol;
            double tCorrVal;
            double tDerVal;

            // For any other limit state, or for collapse with code 0, tFabVal is 0. Only the
            // corrosion allowance can then reduce the thickness.
            if (limitState.ToLower().Equals("burst") || (((code == 2007 || code == 2017) && limitState.ToLower().Equals("collapse"))))
                tFabVal = tFab;
            else
                tFabVal = 0;

            if (corrChk)
            {
                // The unit text is compared case-sensitively. "[mm]" treats tFab as an absolute
                // thickness; any other text treats it as a fraction of tNom. For example tNom =
                // 0.02, fraction 0.1 and tCorr = 0.003 give 0.02 − (0.002 + 0.003) = 0.015 for
                // burst.
                if (tFabCheck.Equals("[mm]"))
                    tCorrVal = tFabVal + tCorr;
                else
                    tCorrVal = tNom * tFabVal + tCorr;
            }
            else
            {
                if (tFabCheck.Equals("[mm]"))
                    tCorrVal = tFabVal;
                else
                    tCorrVal = tNom * tFabVal;
            }

            tFabTol = tCorrVal;
            tDerVal = tNom - tFabTol;

            return tDerVal;
        }

        /// <summary>
        /// Thin-ring elastic collapse: 2E(T/od)³/(1 − ν²). With E = 207e9, T/od = 0.04 and ν = 0.3
        /// this gives 2·207e9·6.4e-5/0.91 ≈ 29.1e6.
        /// </summary>
        public static double PressureElasticCollapse(double T, double od, double e, double rnu)
        {
            //Elastic collapse pressure

            return 2 * e * Math.Pow(T / od, 3) / (1 - Math.Pow(rnu, 2));
        }

        /// <summary>
        /// Plastic collapse is 2·fy·alphaFab·T/od. For example 2·400e6·0.85·0.04 = 27.2e6.
        /// </summary>
        public static double PressurePlasticCollapse(double T, double od, double fy, double alphaFab)
        {
            //Plastic collapse pressure

            return 2 * fy * alphaFab * T / od;
        }

        /// <summary>
        /// Uses 4·atan(1), which equals π.
        /// </summary>
        public static double Pi()
        {
            double dPi = 4.0 * Math.Atan(1.0);

            return dPi;
        }

        /// <summary>
        /// Finds the collapse pressure p as a real root of (p − pEl)(p² − pP²) = p·pEl·pP·fo·d/T.
        /// Expanded, this is the cubic p³ + p1·p² + p2·p + p3 = 0, which the steps below solve by
        /// the trigonometric method.
        /// </summary>
        public static double PressureCollapse(double pEl, double pP, double fy, double d, double T, double fo, double e, double mu)
        {
            //Characteristic collapse resistance

            double p1 = -pEl;
            // The coefficient of the linear term is −(pP² + pP·pEl·fo·d/T). Ovality fo enters the
            // equation only through this term.
            double p2 = -(Math.Pow(pP, 2) + pP * pEl * fo * d / T);

            double p3 = pEl * Math.Pow(pP, 2);

            // u and v are the usual reduced-cubic quantities, (3c − b²)/9 and (2b³/27 − bc/3 +
            // d)/2, with b = p1, c = p2 and d = p3.
            double u = 1.0 / 3 * (-1.0 / 3 * Math.Pow(p1, 2) + p2);
            double v = 0.5 * (1.0 / 13.5 * Math.Pow(p1, 3) - 1.0 / 3 * p1 * p2 + p3);

            // Acos needs −v/√(−u³) to lie in [−1, 1]. Outside that range the result is NaN and it
            // propagates to the return value.
            double tau = Math.Acos((-v) / Math.Sqrt(Math.Pow(-u, 3)));

            // Picks the root with the +π/3 phase offset. The −p1/3 term added on return shifts the
            // solution from the reduced cubic back to p.
            double y1 = -2 * Math.Sqrt(-u) * Math.Cos(tau / 3 + Pi() / 3);

            return y1 - 1.0 / 3 * p1;
        }

        /// <summary>
        /// "allfactors=1" forces 1. Otherwise only a lower-case "a" or "b" is recognised, because
        /// that comparison is case-sensitive. Any other combination returns 0.
        /// </summary>
        public static double gamma_F(string loadCombination, string safetyClass)
        {
            //Load combination factor

            if (safetyClass.ToLower().Equals("allfactors=1"))
                return 1;

            if (loadCombination.Equals("a"))
                return 1.2;
            else if (loadCombination.Equals("b"))
                return 1.1;

            return 0;
        }

        /// <summary>
        /// Same selection as gamma_F with a different value for each combination: "a" gives 0.7,
        /// "b" gives 1.3, and anything else gives 0.
        /// </summary>
        public static double gamma_E(string loadCombination, string safetyClass)
        {
            //Load combination factor

            if (safetyClass.ToLower().Equals("allfactors=1"))
                return 1;

            if (loadCombination.Equals("a"))
                return 0.7;
            else if (loadCombination.Equals("b"))
                return 1.3;

            return 0;
        }

        /// <summary>
        /// Passes the supplied condition factor through unless all factors are set to 1.
        /// </summary>
        public static double gamma_C(double f, string safetyClass)
        {
            //Condition factor

            if (safetyClass.ToLower().Equals("allfactors=1"))
                return 1;

            return f;
        }

        /// <summary>
        /// Computes fy·(d − T)²·T. For example fy = 400e6, d = 0.5 and T = 0.02 give
        /// 400e6·0.2304·0.02 ≈ 1.84e6.
        /// </summary>
        public static double MomentCapacity(double fy, double d, double T)
        {
            //Moment capacity

            return fy * Math.Pow(d - T, 2) * T;
        }

        /// <summary>
        /// fy times the ring area π(d − T)T, with the mean diameter d − T.
        /// </summary>
        public static double AxialCapacity(double fy, double d, double T)
        {
            //Axial capacity

            return fy * Pi() * (d - T) * T;
        }

        /// <summary>
        /// Gives the incidental pressure factor: 1.05 unless all factors are set to 1.
        /// </summary>
        public static double gamma_P(string safetyClass)
        {
            //Incidental internal overpressure

            if (safetyClass.ToLower().Equals("allfactors=1"))
                return 1;

            return 1.05;
        }

        /// <summary>
        /// Computes the burst utilisation pI·gM·gSc / min(pbS, pbU) for the current profile. When
        /// calc is "utility" it also stores the intermediate values at index i, which must then be
        /// valid for all four result arrays.
        /// </summary>
        public static double UtilityBurst(double tNom, double tFab, string tFabChk, double tCorr, bool corrChk,
            double pI, double fY, double fU, double gM, double gSc, string calc, int i)
        {     
            //Utility check value for burst

            double OD;

            // The profile diameter is scaled by 0.001 before use. tNom is then added to it
            // unscaled.
            double od = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Diameter", Model.DataStructure.Data.ProfileIndex, 0)*0.001;
            string OdIdChoice = Model.DataStructure.ProfileDataOperations.GetStringValue("OdIdChoice", Model.DataStructure.Data.ProfileIndex, "");
            // This comparison is exact and case-sensitive: only "OD" takes the diameter as outer.
            // Any other text treats it as inner and adds two nominal walls.
            if (OdIdChoice.Equals("OD"))
                OD = od;
            else
                OD = od + 2 * tNom;

            // Always uses the burst branch of CodeThickness with code 0, so the fabrication
            // tolerance is always deducted here.
            double T = CodeThickness(tNom, tFab, tFabChk, tCorr, corrChk, "Burst", 0);

            double pbS = PressureContainResistance(T, OD, fY);     //Supply pressure containment resistance
            // The tensile resistance uses fU divided by 1.15 in place of the yield strength.
            double pbU = PressureContainResistance(T, OD, fU / 1.15);     //Use pressure containment resistance, hardcoded m_u to 1.15

            double tmp;

            // The smaller of the two resistances governs. For example pbS = 38e6 and pbU = 40e6
            // with pI·gM·gSc = 30e6 give UR ≈ 0.79.
            if (pbS < pbU)
                tmp = pbS;
            else
                tmp = pbU;

            // tmp of 0, from a non-positive steel section, makes UR infinite or NaN.
            double UR = (pI * gM * gSc) / tmp;

            // Any calc value other than "utility", in any case, returns the ratio without touching
            // the shared result arrays.
            if (!calc.ToLower().Equals("utility"))
                return UR;

            // Thickness is stored scaled by 1000 and both resistances by 1e-5, while the utility
            // is stored unscaled.
            Model.DataStructure.Data.ResultsData.IntemediateData.BurstTCode[i] = T * 1000;
            Model.DataStructure.Data.ResultsData.IntemediateData.BurstPB_S[i] = pbS * 1e-5;
            Model.DataStructure.Data.ResultsData.IntemediateData.BurstPB_U[i] = pbU * 1e-5;
            Model.DataStructure.Data.ResultsData.FenvarioResults.BurstUtility[i] = UR;

            return UR;
        }

        /// <summary>
        /// For code versions 2007 and 2017 the u argument is ignored. Otherwise u equal to "no"
        /// selects the higher value set. A safety class that matches nothing leaves the factor at
        /// 0.
        /// </summary>
        public static double gamma_eps(string u, string safetyClass, int codeversion = 0)
        {
            //Propagating buckling material factor

            double GammaE = 0;

            if (codeversion == 2007 || codeversion == 2017)
            {
                if (safetyClass.ToLower().Equals("low")) GammaE = 2;
                if (safetyClass.ToLower().Equals("medium")) GammaE = 2.5;
                if (safetyClass.ToLower().Equals("high")) GammaE = 3.3;
                if (safetyClass.ToLower().Equals("allfactors=1")) GammaE = 1;
            }
            else
            {
                 // Any u other than "no", including an empty string, takes the lower value set.
                 if (u.ToLower().Equals("no"))
                {
                    if (safetyClass.ToLower().Equals("low")) GammaE = 2.1;
                    if (safetyClass.ToLower().Equals("medium")) GammaE = 2.6;
                    if (safetyClass.ToLower().Equals("high")) GammaE = 3.5;
                }
                else
                {
                    if (safetyClass.ToLower().Equals("low")) GammaE = 2;
                    if (safetyClass.ToLower().Equals("medium")) GammaE = 2.5;
                    if (safetyClass.ToLower().Equals("high")) GammaE = 3.3;
                }

                if (safetyClass.ToLower().Equals("allfactors=1")) GammaE = 1;
            }

            return GammaE;
        }

        /// <summary>
        /// Computes the annulus area π(od² − id²)/4. For od = 0.5 and T = 0.02 this gives π·(0.25 −
        /// 0.2116)/4 ≈ 0.0302.
        /// </summary>
        public static double Area(double od, double T)
        {
            double id = od - 2 * T;

            // A wall thicker than the radius clamps the bore to 0, so the result becomes the full
            // solid disc.
            if (id < 0)
                id = 0;

            double Pi = 4.0 * Math.Atan(1.0);

            double Area = Pi * (Math.Pow(od, 2) - Math.Pow(id, 2)) / 4;

            return Area;
        }

        /// <summary>
        /// Adds the hydrostatic head ρ·9.81·h to the scaled reference pressure. For example
        /// 100e5·1.1 + 1025·9.81·50 ≈ 11.5e6.
        /// </summary>
        public static double LocalPressure(double pRef, double gInc, double h, double rho)
        {
            //Pressure at local elevation h below reference pressure, based on pRef

            return pRef * gInc + rho * 9.81 * h;
        }

        /// <summary>
        /// Runs the weight-and-volume model for one unit-free section and returns submerged and dry
        /// weight, outer diameter and inner diameter through the ref arguments. It returns "" on
        /// success or the model's message.
        /// </summary>
        public static string GetWeightsAndDiameters(ref double submWeight, ref double dryWeight, ref double pipeOd, ref double pipeId,
            string ss, double tS, double tC)
        {
            //Needed for the local loads when the process is working for launch analysis

            double OriginalSteelThickness = Models.WeightAndVolumeInputData.SteelTh;
            // Both thicknesses are captured before the model input is re-read. The restore further
            // down therefore puts back the values held on entry.
            double OriginalConcrThickness = Models.WeightAndVolumeInputData.ConcrTh;

            Models.WeightAndVolumeModel.WeightAndVolume_ReadInput();

            // Only the exact text "set_thicknesses" overrides the steel and concrete thicknesses
            // with tS and tC.
            if (ss.Equals("set_thicknesses"))
            {
                Models.WeightAndVolumeInputData.SteelTh = tS;
                Models.WeightAndVolumeInputData.ConcrTh = tC;
            }

            double sectionPipeLength = Models.WeightAndVolumeInputData.SectionPipeLength;

            // The section length is set to 0 only for the duration of the calculation and is
            // restored immediately after it.
            Models.WeightAndVolumeInputData.SectionPipeLength = 0;

            string message = Models.WeightAndVolumeModel.WeightAndVolume_Calculate(false);

            Models.WeightAndVolumeInputData.SectionPipeLength = sectionPipeLength;

            // On a non-empty message the method returns early and the ref outputs keep the values
            // the caller passed in.
            if (!message.Equals(""))
                return message;

            // Weights are the mass entries multiplied by 9.81: index 4 gives dry weight and index
            // 2 gives submerged weight. Diameter index 2 gives the outer diameter and index 1 the
            // inner diameter.
            dryWeight = Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] * 9.81;
            submWeight = Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] * 9.81;
            pipeOd = Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.PipeD[2];
            pipeId = Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.PipeD[1];

            if (ss.Equals("set_thicknesses"))
            {
                Models.WeightAndVolumeInputData.SteelTh = OriginalSteelThickness;
                Models.WeightAndVolumeInputData.ConcrTh = OriginalConcrThickness;
            }

            return "";
        }

        /// <summary>
        /// Passes an empty selector, so the model runs with the thicknesses it reads itself.
        /// </summary>
        public static string GetWeightsAndDiameters(ref double submWeight, ref double dryWeight, ref double pipeOd, ref double pipeId)
        {
            return GetWeightsAndDiameters(ref submWeight, ref dryWeight, ref pipeOd, ref pipeId, "", 0, 0);
        }

        /// <summary>
        /// For example A = 0.03, E = 207e9, α = 1.17e-5 and ΔT = 50 give −3.63e6. The negative sign
        /// marks compression.
        /// </summary>
        public static double AxialForceTemp(double a, double e, double alpha, double dTemp)
        {
            //Thermal axial compressive force. Negative sign due to compression.
            return -a * e * alpha * dTemp;
        }

        /// <summary>
        /// Computes the pressure end-cap force −A·p·(1 − 2ν). With ν = 0.3 this is −0.4·A·p.
        /// </summary>
        public static double AxialForcePress(double a, double p, double poi)
        {
            return -a * p * (1 - 2 * poi);
        }

        /// <summary>
        /// Computes 35·fy·a·(T/d)^2.5. For example fy = 400e6, a = 1 and T/d = 0.04 give
        /// 35·400e6·0.00032 = 4.48e6.
        /// </summary>
        public static double PropPressure(double fy, double a, double T, double d)
        {
            //Hydraulic propagation pressure, MELVENIX-OS-F101
            return 35 * fy * a * Math.Pow(T / d, 2.5);
        }

        /// <summary>
        /// Blends from pPipe at l = 0 toward pBa as l grows, with decay rate 20T/od². For od = 0.5
        /// and T = 0.02 the rate is 1.6 per unit length, so at l = 1 about 80% of the gap is
        /// closed.
        /// </summary>
        public static double PropPressure_X(double pPipe, double pBa, double l, double T, double od)
        {
            //For use of propagation along pipe            
            return pPipe + (pBa - pPipe) * (1 - Math.Exp(-20 * T * l / Math.Pow(od, 2)));
        }

        /// <summary>
        /// Computes π(od⁴ − id⁴)/64, with the same bore clamp as Area so that the result is never
        /// below 0.
        /// </summary>
        public static double Inertia(double od, double T)
        {
            //Second moment of cross sectional area, pure bending, steel pipe only

            double id = od - 2 * T;

            if (id < 0)
                id = 0;

            double Pi = 4.0 * Math.Atan(1.0);

            double I = Pi * (Math.Pow(od, 4) - Math.Pow(id, 4)) / 64;

            return I;
        }

        /// <summary>
        /// Returns the uplift ratio ForceUp/ForceDown and its sensitivities through the ref
        /// arguments. The cover arrays need at least two entries, one per soil layer. The clamps
        /// below write back into the caller's CoverHeight and CoverDensity arrays.
        /// </summary>
        public static void UpheavalBuckling_Ratio(ref double uRatio, ref double ForceUp, ref double ForceDown,
                        ref double dURatio_dSeff, ref double dURatio_dCover, ref double dURatio_dImp,
                        double SteelOD, double SteelTh, double Emod, double PipeOD, double PipeSubmWeight,
                        double Seff, double ImpHeight, double[] CoverHeight, double[] CoverDensity,
                        double[] UpliftF, double[] UpliftB)
        {
            //Upheaval buckling ratio
            //Ratio ForceUp/ForceDown
            //Derivatives = dUpliftRatio/dParam

            double VerticalForce;
            double VoidForce;

            // The effective axial force is scaled by −1.16, so a compressive Seff that is negative
            // yields a positive driving term.
            double SeffCU = -1.16 * Seff;

            // These floors of 0.0001 keep the square roots and the later divisions by ImpHeight
            // and CoverHeight[1] finite.
            if (ImpHeight <= 0)
                ImpHeight = 0.0001;

            if (CoverDensity[0] <= 0)
                CoverDensity[0] = 0.0001;

            if (CoverDensity[1] <= 0)
                CoverDensity[1] = 0.0001;

            if (CoverHeight[0] <= 0)
                CoverHeight[0] = 0.0001;

            if (CoverHeight[1] <= 0)
                CoverHeight[1] = 0.0001;

            // For positive PipeSubmWeight, VerticalForceMax multiplied by FactorT equals
            // 4.76·PipeSubmWeight. ForceUp therefore reduces to −1.16·Seff·FactorT −
            // 4.76·PipeSubmWeight.
            double VerticalForceMax = 4.76 * Math.Sqrt((Emod * Inertia(SteelOD, SteelTh) * PipeSubmWeight) / ImpHeight);

            double FactorT = Math.Sqrt((ImpHeight * PipeSubmWeight) / Emod / Inertia(SteelOD, SteelTh));

            VerticalForce = (SeffCU - VerticalForceMax) * FactorT;

            // Each of the two soil layers contributes height × density × pipe OD × 9.81, weighted
            // by its UpliftB coefficient.
            double VoidForceB = CoverHeight[0] * CoverDensity[0] * PipeOD * 9.81 * UpliftB[0] + CoverHeight[1] * CoverDensity[1] * PipeOD * 9.81 * UpliftB[1];

            // The friction part uses the square of each layer height, weighted by UpliftF.
            double VoidForceF = Math.Pow(CoverHeight[0], 2) * CoverDensity[0] * 9.81 * UpliftF[0] + Math.Pow(CoverHeight[1], 2) * CoverDensity[1] * 9.81 * UpliftF[1];

            double VoidForceP = 0;       //Additional piles (weight) if any

            VoidForce = VoidForceB + VoidForceF + VoidForceP;

            ForceUp = VerticalForce;
            ForceDown = VoidForce;

            // This evaluates to 1.16·FactorT/VoidForce.
            dURatio_dSeff = SeffCU * FactorT / -Seff / VoidForce;
            dURatio_dCover = -VerticalForce / VoidForce / VoidForce * (VoidForceB + 2 * VoidForceF) / CoverHeight[1];
            // Follows from ForceUp containing √ImpHeight through FactorT, so its derivative is
            // SeffCU·FactorT/(2·ImpHeight).
            dURatio_dImp = SeffCU * FactorT / 2 / ImpHeight / VoidForce;

            // A zero resistance is reported as the fixed value 9999.9 instead of dividing by zero.
            if (VoidForce != 0)
                uRatio = VerticalForce / VoidForce;
            else
                uRatio = 9999.9;
        }

        /// <summary>
        /// Piecewise linear in oneOverS with three ranges, with breaks at 1.5 and 2. At 1.5 both
        /// neighbouring lines give 0.5, and at 2 they give 0.25 and 0.2496.
        /// </summary>
        public static double ClayFrictionFactor(double oneOverS)
        {
            //S is remoulded clay shear strength over vertical overburden stress

            double CF;

            if (oneOverS > 2)
                CF = -0.0167 * oneOverS + 0.283;
            else
                if (oneOverS > 1.5)
                CF = -0.5 * oneOverS + 1.25;
            else
                CF = -1.6 * oneOverS + 2.9;

            // Floors the factor at 0.01. The top line reaches that floor once oneOverS passes
            // about 16.35.
            if (CF <= 0.01)
                CF = 0.01;

            return CF;
        }

        /// <summary>
        /// Interpolates, in GAMMA, between polynomial fits of the period ratio for three GAMMA
        /// values: 1, 3.3 and 5.
        /// </summary>
        public static double ZeroUpCrossingPeriodNorm(double TnTp, double GAMMA)
        {
            //TnTp: Ratio between zero upcrossing period and spectral peak period

            double ZeroUpCross1;
            double ZeroUpCross2;
            double ZeroUpCross3;

            double RetVal = 0;
            double rTemp_1 = 0;
            double rTemp_2 = 0;
            double coeff1 = 0;
            double coeff2 = 0;

            // GAMMA is clamped to [1, 5] and TnTp is capped at 0.5, so inputs outside the fits are
            // held at the edges. TnTp has no lower bound.
            if (GAMMA < 1)
                GAMMA = 1;

            if (GAMMA > 5)
                GAMMA = 5;

            if (TnTp > 0.5)
                TnTp = 0.5;

            ZeroUpCross1 = -13.069 * Math.Pow(TnTp, 6) + 3.5852 * Math.Pow(TnTp, 5) +
                                17.618 * Math.Pow(TnTp, 4) - 16.278 * Math.Pow(TnTp, 3) +
                                4.2946 * Math.Pow(TnTp, 2) + 1.3304 * TnTp + 0.697;

            ZeroUpCross2 = 402.59 * Math.Pow(TnTp, 6) - 665.91 * Math.Pow(TnTp, 5) +
                            403.89 * Math.Pow(TnTp, 4) - 107.55 * Math.Pow(TnTp, 3) +
                            11.518 * Math.Pow(TnTp, 2) + 0.968 * TnTp + 0.7653;

            ZeroUpCross3 = 409.66 * Math.Pow(TnTp, 6) - 694.77 * Math.Pow(TnTp, 5) +
                            428.01 * Math.Pow(TnTp, 4) - 113.34 * Math.Pow(TnTp, 3) +
                            11.65 * Math.Pow(TnTp, 2) + 0.8576 * TnTp + 0.7941;

            // Below 3.3 the result is interpolated between the first and second curves over a span
            // of 2.3. From 3.3 to 5 it uses the second and third curves over 5 − 3.3. For example
            // GAMMA = 2.15 lands halfway between the first two curves.
            if (GAMMA >= 1 && GAMMA < 3.3)
            {
                rTemp_1 = ZeroUpCross1;
                rTemp_2 = ZeroUpCross2;

                coeff1 = 1;
                coeff2 = 2.3;
            }

            if (GAMMA >= 3.3 && GAMMA <= 5)
            {
                rTemp_1 = ZeroUpCross2;
                rTemp_2 = ZeroUpCross3;

                coeff1 = 3.3;
                coeff2 = 1.7000000000000002;
            }

            RetVal = rTemp_1 + (rTemp_2 - rTemp_1) / coeff2 * (GAMMA - coeff1);
            return RetVal;
        }

        /// <summary>
        /// Returns a near-bed wave velocity from Hs and Tp by interpolating three polynomial fits
        /// in kc = √(depth/g)/Tp. It returns 0 when the case lies outside the fits.
        /// </summary>
        public static double UsWave(double Hs, double Tp, double GAMMA, double Waterdepth)
        {
            double G = 9.81;

            double RetVal;
            double rTemp_1;
            double rTemp_2;
            double WaveRate1;
            double WaveRate2;
            double WaveRate3;
            double LenTp;
            double kc;

            double coeff1 = 0;
            double coeff2 = 0;

            // Waterdepth is expected as a negative elevation. Depths under 1 after the sign flip
            // return 0.
            double dDepth = -Waterdepth;

            if (dDepth < 1)
                return 0;

            LenTp = Math.Pow(dDepth / G, 0.5);

            kc = LenTp / Tp;

            // Tp = 0 makes kc infinite, so that case also returns 0 here.
            if (kc > 0.5)
                return 0;

            if (GAMMA < 1)
                GAMMA = 1;

            if (GAMMA > 5)
                GAMMA = 5;

            WaveRate1 = 159.2 * Math.Pow(kc, 6) - 183.65 * Math.Pow(kc, 5) + 25.071 * Math.Pow(kc, 4) +
                        41.764 * Math.Pow(kc, 3) - 16.372 * Math.Pow(kc, 2) + 0.1231 * kc + 0.4995;

            WaveRate2 = 415.39 * Math.Pow(kc, 6) - 626.46 * Math.Pow(kc, 5) + 312.51 * Math.Pow(kc, 4) -
                        42.514 * Math.Pow(kc, 3) - 6.2369 * Math.Pow(kc, 2) - 0.1383 * kc + 0.5004;

            WaveRate3 = 504.5 * Math.Pow(kc, 6) - 781.35 * Math.Pow(kc, 5) +
                        413.87 * Math.Pow(kc, 4) - 72.658 * Math.Pow(kc, 3) - 2.4852 * Math.Pow(kc, 2) -
                        0.2534 * kc + 0.5006;

            // Note the roles are swapped relative to ZeroUpCrossingPeriodNorm: here coeff1 is the
            // span and coeff2 is the base GAMMA.
            if (GAMMA < 3.3)
            {
                rTemp_1 = WaveRate1 * Hs / LenTp;
                rTemp_2 = WaveRate2 * Hs / LenTp;

                coeff1 = 2.3;
                coeff2 = 1;
            }
            else
            {
                rTemp_1 = WaveRate2 * Hs / LenTp;
                rTemp_2 = WaveRate3 * Hs / LenTp;

                coeff1 = 1.7000000000000002;
                coeff2 = 3.3;
            }

            RetVal = rTemp_1 + (rTemp_2 - rTemp_1) / coeff1 * (GAMMA - coeff2);

            // Results below 0.001, including negative polynomial values, are reported as 0.
            if (RetVal < 0.001)
                return 0;

            return RetVal;
        }

        /// <summary>
        /// Normalises a cosine-power spreading function with cb = Γ(n/2+1)/(√π·Γ(n/2+0.5)), which
        /// makes cb times the integral of cosⁿ over ±π/2 equal 1. It returns the square root of the
        /// weighted integral of sin² of the relative direction.
        /// </summary>
        public static double rd(double exponent, double rel_dir, ref string errorMessage)
        {
            //External wave spreading function - from 0det - Melvenix do not use this function
            //vert2, Hornvert both use different statement

            double[] vect;
            // Slots are used one-based: 1 holds the exponent, 2 the angle in radians and 3 cb. fx
            // reads only slots 1 and 2.
            vect = new double[4];

            double cb = Math.Pow(Math.PI, -0.5);
            cb = cb * GAMMA(exponent / 2 + 1) / GAMMA(exponent / 2 + 0.5);

            double d = rel_dir * Math.PI / 180;

            vect[1] = exponent;
            vect[2] = d;
            vect[3] = cb;

            // Exponents of 1000 or more skip the integration and return sin(d) directly.
            if (exponent < 1000)
            {
                double d2F1 = simfx(-Math.PI / 2, Math.PI / 2, 100, vect, ref errorMessage);
                return Math.Pow(cb * d2F1, 0.5);
            }

            return (Math.Sin(d));
        }

        /// <summary>
        /// Composite Simpson integration of fx over [a, b] with 2n subintervals. errorMessage is
        /// only written when the input is rejected.
        /// </summary>
        public static double simfx(double a, double b, double n, double[] vect, ref string errorMessage)
        {
            //Numerical integration - from 0det - Melvenix do not use this function
            //Rd calls
            double s;
            double h = (b - a) / 2 / n;
            // The endpoint values are evaluated before the input checks, so fx runs even when the
            // call is then rejected.
            double endrez = fx(a, vect) + fx(b, vect);
            double sr;
            double si = 0;
            int icnt = -1;
            int irev = 0;

            s = 0;

            if (a > b)
            {
                errorMessage = "input error in >>simint<<: a < b required";
                return 0;
            }

            if (n < 3)
            {
                errorMessage = "input error in >>simint<<: n > 2 required";
                return 0;
            }

            // Each pass adds one odd-numbered point to s and one even-numbered point to si. After
            // n passes si includes b itself.
            while (irev < 2 * n)
            {
                icnt += 2;
                irev += 2;
                s += fx(a + icnt * h, vect);
                si += fx(a + irev * h, vect);
            }

            // Removes b from the even sum because it is already counted in endrez.
            si -= fx(b, vect);
            // Applies the Simpson weights h/3·(ends + 4·odd + 2·even).
            sr = h * (endrez + 4 * s + 2 * si) / 3;

            return sr;
        }

        /// <summary>
        /// Returns cos(X)^exponent · sin(d − X)², reading the exponent and angle from vect[1] and
        /// vect[2].
        /// </summary>
        public static double fx(double X, double[] vect)
        {
            //Integrand - from 0det - Melvenix do not use this function

            double exponent = vect[1];
            double d = vect[2];

            return Math.Pow(Math.Cos(X), exponent) * Math.Pow(Math.Sin(d - X), 2);
        }

        /// <summary>
        /// Computes ln Γ(XX) with a six-term Lanczos series and then exponentiates it. For XX = 1
        /// the log parts cancel to about 0 and the result is about 1.
        /// </summary>
        public static double GAMMA(double XX)
        {
            //Gamma function - from 0det - Melvenix do not use this function
            double[] cERF = new double[7];

            cERF[1] = 76.18009173;
            cERF[2] = -86.50532033;
            cERF[3] = 24.01409822;
            cERF[4] = -1.231739516;
            cERF[5] = 0.00120858;
            cERF[6] = -0.00000536382;

            // Works with x = XX − 1, so the series evaluates Γ(x + 1).
            double x = XX - 1;
            double tim = x + (11.0 / 2);

            tim = (x + (1.0 / 2.0)) * Math.Log(tim) - tim;

            double er = 1.0;

            for (int j = 1; j <= 6; j++)
            {
                x = x + 1;
                er = er + cERF[j] / (x);
            }

            double GAMMA = tim + Math.Log(2.50662827465 * er);
            // Caps ln Γ at 50, so the returned value never exceeds e^50, about 5.2e21.
            if (GAMMA > 50) GAMMA = 50;

            return (Math.Exp(GAMMA));
        }

        /// <summary>
        /// Returns a quartic in ln(varX). Its five coefficients come from one of seven 12-entry
        /// tables chosen by varInd, at the index picked from varM. varX must be positive for the
        /// logarithm.
        /// </summary>
        public static double FactorZ0aOverZ0(double varM, double varX, double varInd)
        {
            //From XLv58_Dynamic110.xls - Section: orbital
            //Melvenix do not use directly rd(), wad, simfx, GAMMA

            double K1 = 0;
            double K2 = 0;
            double K3 = 0;
            double K4 = 0;
            double K5 = 0;
            int nM = 0;
            double[] k1 = { 0.931149732, 0.748345307, 1.727299781, 0.987920175, 1.103990212, 1.404555462, 3.559232271, 8.78796634, 19.75067789, 24.0327818, -12.6907702, 0.942770298 };
            double[] k2 = { 1.974448966, 2.07444595, 0.909359931, 1.298601996, 0.986622516, 0.553222624, -1.69983354, -6.42110613, -15.6652166, -17.4072877, 22.69558104, 14.85276161 };
            double[] k3 = { -0.05355132, 0.198633901, 0.865740584, 0.99710472, 1.303371797, 1.584351727, 2.501795462, 3.981330217, 6.527503029, 6.127045271, -9.6093012, -9.09433717 };
            double[] k4 = { -0.05533676, -0.10158831, -0.19804947, -0.21376497, -0.2471056, -0.26615942, -0.31972999, -0.42060984, -0.55164948, -0.2527761, 2.426956532, 2.690791236 };
            double[] k5 = { 0.004202744, 0.006308032, 0.010505786, 0.01049497, 0.011233567, 0.010870999, 0.009691757, 0.010121088, 0.009428909, -0.01117315, -0.14855422, -0.15717201 };

            double[] cr1 = { 0.998796608, 0.948542437, 1.056888549, 1.153025166, 1.412710706, 1.802830814, 3.59441135, 6.197471954, 3.852960114, -5.46449285, -71.9381699, 66.86565895 };
            double[] cr2 = { 1.864808809, 1.699533321, 1.345448671, 1.041188139, 0.547887927, 0.137862727, -1.58389992, -3.57017546, -0.86640034, 8.606903519, 76.362483, -54.5125006 };
            double[] cr3 = { 0.107069709, 0.481420389, 0.875833865, 1.189521628, 1.541414586, 1.765472665, 2.372161629, 2.799243539, 1.281037653, -2.76830357, -26.9957975, 16.17384139 };
            double[] cr4 = { -0.08249726, -0.14242399, -0.19429836, -0.2244414, -0.25561302, -0.25598226, -0.23760388, -0.16167001, 0.305646683, 1.112324886, 4.799704838, -1.18496457 };
            double[] cr5 = { 0.005434701, 0.007935403, 0.009602018, 0.009885867, 0.010163424, 0.008515598, 0.002968829, -0.00586726, -0.03612219, -0.07994767, -0.25238145, 0.070322203 };

            double[] dp1 = { 1.028177273, 1.08243108, 1.227550379, 1.541911987, 1.609393988, 2.353955011, 3.731845982, 10.800301, -5.30660421, -25.0321707, -68.5058224, -76.3707044 };
            double[] dp2 = { 1.709139456, 1.307639268, 0.888522639, 0.525770972, 0.165543327, -0.56490686, -1.33978416, -6.58812942, 9.73765665, 32.43859991, 77.30643443, 87.1188951 };
            double[] dp3 = { 0.325577296, 0.807810572, 1.213200133, 1.502140573, 1.758122957, 2.059336956, 2.102847439, 3.255442747, -2.94970104, -12.0167378, -28.4510197, -32.2255031 };
            double[] dp4 = { -0.11844695, -0.1878183, -0.2312811, -0.24660404, -0.2484829, -0.24986436, -0.1118761, -0.09190126, 1.024873398, 2.564119112, 5.0888943, 5.556227926 };
            double[] dp5 = { 0.007021853, 0.009610395, 0.010403804, 0.009547821, 0.007754402, 0.005914625, -0.00651132, -0.01360704, -0.07265497, -0.15043921, -0.25487464, -0.24193532 };
            double[] dfb1 = { 1.062186393, 1.174381046, 1.357699043, 1.753263284, 2.287895263, 2.332945652, 21.04001719, 5.468743914, -7.82925942, -23.4282564, -113.187069, -104.969368 };
            double[] dfb2 = { 1.44397947, 1.044229568, 0.641521209, -0.00850026, -2.41825901, -2.21135159, -16.1909492, -1.39353801, 12.14120036, 30.04012083, 114.8515164, 107.698049 };
            double[] dfb3 = { 0.597964781, 1.058002187, 1.422014981, 1.820688383, 2.969837221, 2.879815708, 6.454097422, 1.345841373, -4.20785123, -11.1684316, -38.261092, -35.9027657 };
            double[] dfb4 = { -0.16231613, -0.21934037, -0.24740398, -0.27260627, -0.4032551, -0.33708556, -0.59455385, 0.247469145, 1.311913971, 2.461261041, 5.985238542, 5.431480424 };
            double[] dfb5 = { 0.009002241, 0.010563786, 0.010264237, 0.009717132, 0.014209585, 0.00872276, 0.013129636, -0.03153996, -0.08736912, -0.13883216, -0.26220443, -0.18245801 };
            double[] ds1 = { 1.090502051, 1.278328548, 1.597343375, 0.880450132, 15.19995944, 19.952714, 2.58183856, -2.38613516, -18.00901, -48.5684524, -143.575256, -132.747655 };
            double[] ds2 = { 1.262497808, 0.739739888, 0.167687297, 0.986160757, -11.3649899, -15.1343826, 1.074733078, 7.995056384, 25.85944319, 58.27463236, 145.6620352, 129.4330276 };
            double[] ds3 = { 0.841280015, 1.321089027, 1.712693955, 1.461333031, 5.197776441, 6.197385114, 0.663082355, -2.49276941, -10.1553075, -21.6413802, -48.4907699, -40.9967839 };
            double[] ds4 = { -0.19510064, -0.24126188, -0.25914635, -0.16617024, -0.57823242, -0.62766142, 0.293452281, 0.929929315, 2.325530919, 4.01365705, 7.246481327, 5.656192158 };
            double[] ds5 = { 0.010042743, 0.010450312, 0.009115999, 0.001821746, 0.017640572, 0.016738003, -0.03264721, -0.06734198, -0.13571509, -0.20473494, -0.29283727, -0.14201875 };
            double[] stem1_1 = { 1.156248357, 1.32539268, 1.680756068, 1.870865276, 0.855299442, 1.879614337, -0.49405099, -10.2533998, -30.2117709, -57.4610376, -90.0119712, -67.8322065 };
            double[] stem1_2 = { 0.905771491, 0.422411045, -0.13576238, -0.19024239, 0.806659583, 0.6480555, 5.016390345, 16.70533667, 39.97853555, 67.22598942, 92.248309, 65.03231831 };
            double[] stem1_3 = { 1.125097269, 1.564287203, 1.902580311, 1.907297624, 1.607443163, 1.300064179, -1.02735902, -5.7968247999999996, -15.0155017, -24.2617715, -29.9741626, -17.3053135 };
            double[] stem1_4 = { -0.23250195, -0.2618423, -0.25865996, -0.19049619, -0.1001988, 0.057515025, 0.618301429, 1.46644545, 2.986353372, 4.264572351, 4.459427293, 1.838827519 };
            double[] stem1_5 = { 0.011338657, 0.010487462, 0.007649485, 0.001334262, -0.00454692, -0.01644865, -0.05016616, -0.09291657, -0.16023006, -0.2020423, -0.12829443, 0.089996661 };
            double[] stemn1_1 = { 1.278684364, 12.92303784, 2.053658455, 0.478840553, -0.2123956, 2.109447021, -6.98007237, -11.4338273, -43.3819598, -59.1847985, -112.452968, -19.1999833 };
            double[] stemn1_2 = { 0.73831797, -9.29360338, 0.096154362, 2.197145718, 3.520258196, 2.435691699, 13.80655244, 20.24662516, 56.58948633, 68.90184096, 112.488081, 14.74207936 };
            double[] stemn1_3 = { 1.240245845, 4.57187338, 1.681323561, 0.726354734, -0.06661992, -0.18515897, -4.9238708, -8.02922972, -21.8499171, -25.1059723, -35.6375978, 1.652195367 };
            double[] stemn1_4 = { -0.22522351, -0.58334378, -0.12446084, 0.120807797, 0.346598584, 0.427825306, 1.35630491, 1.919676295, 4.049781093, 4.323066471, 4.860306842, -1.4290767 };
            double[] stemn1_5 = { 0.009561241, 0.021625037, -0.00351864, -0.01947573, -0.0340883, -0.0392718, -0.08671956, -0.11239332, -0.20049568, -0.17901731, -0.08870621, 0.31984639 };

            // The later, smaller thresholds overwrite earlier ones, so the last matching test sets
            // the index. For example varM = 2.2 yields 5, and varM ≥ 10 yields 11. NaN matches no
            // test and leaves the index at 0.
            if (varM >= 10) nM = 11;
            if (varM < 10) nM = 10;
            if (varM < 7.5) nM = 9;
            if (varM < 5) nM = 8;
            if (varM < 4) nM = 7;
            if (varM < 3) nM = 6;
            if (varM < 2.5) nM = 5;
            if (varM < 2) nM = 4;
            if (varM < 1.8) nM = 3;
            if (varM < 1.6) nM = 2;
            if (varM < 1.4) nM = 1;
            if (varM < 1.2) nM = 0;

            // The bands are [<500), [500, 1000), [1000, 2000), [2000, 5000), [5000, 10000),
            // [10000, 30000) and ≥ 30000. A NaN varInd selects no table and the result is then 0.
            if (varInd < 500)
            {
                K1 = k1[nM];
                K2 = k2[nM];
                K3 = k3[nM];
                K4 = k4[nM];
                K5 = k5[nM];
            }

            if (varInd >= 500 && varInd < 1000)
            {
                K1 = cr1[nM];
                K2 = cr2[nM];
                K3 = cr3[nM];
                K4 = cr4[nM];
                K5 = cr5[nM];
            }

            if (varInd >= 1000 && varInd < 2000)
            {
                K1 = dp1[nM];
                K2 = dp2[nM];
                K3 = dp3[nM];
                K4 = dp4[nM];
                K5 = dp5[nM];
            }

            if (varInd >= 2000 && varInd < 5000)
            {
                K1 = dfb1[nM];
                K2 = dfb2[nM];
                K3 = dfb3[nM];
                K4 = dfb4[nM];
                K5 = dfb5[nM];
            }

            if (varInd >= 5000 && varInd < 10000)
            {
                K1 = ds1[nM];
                K2 = ds2[nM];
                K3 = ds3[nM];
                K4 = ds4[nM];
                K5 = ds5[nM];
            }

            if (varInd >= 10000 && varInd < 30000)
            {
                K1 = stem1_1[nM];
                K2 = stem1_2[nM];
                K3 = stem1_3[nM];
                K4 = stem1_4[nM];
                K5 = stem1_5[nM];
            }

            if (varInd >= 30000)
            {
                K1 = stemn1_1[nM];
                K2 = stemn1_2[nM];
                K3 = stemn1_3[nM];
                K4 = stemn1_4[nM];
                K5 = stemn1_5[nM];
            }

            return K1 + K2 * Math.Log(varX) + K3 * Math.Pow(Math.Log(varX), 2) + K4 * Math.Pow(Math.Log(varX), 3) +
                   K5 * Math.Pow(Math.Log(varX), 4);
        }

        /// <summary>
        /// Divides by ln(e), which is 1, so this equals Math.Log(X) up to rounding.
        /// </summary>
        public static double LN(double X)
        {
            double exponent = Math.Exp(1);
            return Math.Log(X) / Math.Log(exponent);
        }

         /// <summary>
         /// Returns a factor that rises as 0.03·dKc + 0.85 up to a plateau that depends on dM. The
         /// plateau is interpolated linearly in dM between table rows spaced 0.1 apart.
         /// </summary>
         public static double CalibratedFactorFw(double dKc, double dM)
        {
            //From XLv58 - Sheet: orbital

            double[,] maFW;
            double Ret_1;
            double Ret_2;
            int nM = 0;
            int nT;

            maFW = new double[8, 4];

            nM = 0;

            // Large dKc or dM ≥ 0.8 return 1.2 outright, and dKc ≤ 5 returns 1. These two tests
            // come before any clamping.
            if (dKc > 50 || dM >= 0.8)
                return 1.2;

            if (dKc <= 5)
                return 1;

            if (dM < 0.2)
                dM = 0.2;

            if (dM > 0.8)
                dM = 0.8;

            // Row 0 and column 0 stay unused. Column 1 is the dM grid point, column 2 the plateau
            // value, and column 3 the dKc where the rising line meets the plateau. For example
            // (1.6 − 0.85)/0.03 = 25 for row 1.
            maFW[1, 1] = 0.2;
            maFW[1, 2] = 1.6;
            maFW[1, 3] = (maFW[1, 2] - 0.85) / 0.03;
            maFW[2, 1] = 0.3;
            maFW[2, 2] = 1.5;
            maFW[2, 3] = (maFW[2, 2] - 0.85) / 0.03;
            maFW[3, 1] = 0.4;
            maFW[3, 2] = 1.4;
            maFW[3, 3] = (maFW[3, 2] - 0.85) / 0.03;
            maFW[4, 1] = 0.5;
            maFW[4, 2] = 1.4;
            maFW[4, 3] = (maFW[4, 2] - 0.85) / 0.03;
            maFW[5, 1] = 0.6;
            maFW[5, 2] = 1.4;
            maFW[5, 3] = (maFW[5, 2] - 0.85) / 0.03;
            maFW[6, 1] = 0.7;
            maFW[6, 2] = 1.3;
            maFW[6, 3] = (maFW[6, 2] - 0.85) / 0.03;
            maFW[7, 1] = 0.8;
            maFW[7, 2] = 1.2;
            maFW[7, 3] = (maFW[7, 2] - 0.85) / 0.03;

            // Picks the row at or below dM. Row nM + 1 is the next grid point, so the upper row
            // never goes past 7.
            if (dM <= 0.2)
                nM = 1;
            if (dM > 0.2 && dM < 0.3)
                nM = 1;
            if ((dM >= 0.3) && (dM < 0.4))
                nM = 2;
            if ((dM >= 0.4) && (dM < 0.5))
                nM = 3;
            if ((dM >= 0.5) && (dM < 0.6))
                nM = 4;
            if ((dM >= 0.6) && (dM < 0.7))
                nM = 5;
            if (dM >= 0.7)
                nM = 6;

            nT = nM + 1;

            // Each row value is the rising line below its breakpoint and the plateau above it. For
            // example dKc = 24 gives 1.57 on row 1, which is below its breakpoint of 25, and 1.5
            // on row 2, which is past its breakpoint of 21.67.
            if (dKc < maFW[nM, 3])
                Ret_1 = 0.03 * dKc + 0.85;
            else
                Ret_1 = maFW[nM, 2];

            if (dKc < maFW[nT, 3])
                Ret_2 = 0.03 * dKc + 0.85;
            else
                Ret_2 = maFW[nT, 2];

            // Continuing that example with dM = 0.25, the result is 1.57 + (1.5 − 1.57)/0.1 × 0.05
            // = 1.535.
            return Ret_1 + (Ret_2 - Ret_1) / (maFW[nT, 1] - maFW[nM, 1]) * (dM - maFW[nM, 1]);

        }

         /// <summary>
         /// Sets dKsd to a stability parameter, 4π·m·0.01/(ρ·D²) divided by 1.3. It returns the
         /// in-line onset reduced velocity from three pieces, each divided by 1.1.
         /// </summary>
         public static double ReducedVelocityInLineOnset(ref double dKsd)
        {
            //Reduced Velocity - In-line VIV - Onset (Vsd)

            double dKcd, u_red_vel;

            dKcd = 4 * Math.PI * Models.FreeSpanInputData.PipeEffMass * 0.01 / Models.FreeSpanInputData.ExtWaterDens / Models.FreeSpanInputData.PipeOd/ Models.FreeSpanInputData.PipeOd;
            dKsd = dKcd / 1.3;

            u_red_vel = 1.1;


            // The pieces meet at their ends: 1/1.1 at dKsd = 0.4 and 2.2/1.1 = 2 at 1.6. For
            // example dKsd = 1.0 gives 1.6/1.1 ≈ 1.45.
            if (dKsd <= 0.4)
                return (1 / u_red_vel);

            if (dKsd <= 1.6)
                return ((0.6 + dKsd) / u_red_vel);

            return (2.2 / u_red_vel);
        }

        /// <summary>
        /// Builds four correction factors from the free-span input, returns each through its ref
        /// argument, and returns 3 times their product divided by 1.1. With every factor at 1 the
        /// result is about 2.73.
        /// </summary>
        public static double ReducedVelocityCrossFlowOnset(ref double dKsiProxi, ref double dKsiMass, ref double dKsiAlpha, ref double dKsiTrench, double dAlpha)
        {
            //Cross-Flow VIV - Natural fr.

            double u_red_vel = 1.1;
            dKsiProxi = 1;

            // Below a gap of 0.8·D the proximity factor falls linearly toward 0.75 at zero gap. At
            // exactly 0.8·D both branches give 1.
            if (Models.FreeSpanInputData.GapHeight < (0.8 * Models.FreeSpanInputData.PipeOd))
                dKsiProxi = 0.25 * (3 + 1.25 * Models.FreeSpanInputData.GapHeight / Models.FreeSpanInputData.PipeOd);


            dKsiMass = 1;

            // The mass factor 0.5 + ratio/3 reaches 1 at a density ratio of 1.5, so the factor is
            // continuous there.
            if ((Models.FreeSpanInputData.PipeDensity / Models.FreeSpanInputData.ExtWaterDens) < 1.5)
                dKsiMass = 0.5 + Models.FreeSpanInputData.PipeDensity / Models.FreeSpanInputData.ExtWaterDens / 3;

            dKsiAlpha = 1.167;

            // 1 + α/3 gives 1.1667 at α = 0.5, matching the fixed 1.167 used above it.
            if (dAlpha < 0.5)
                dKsiAlpha = 1 + dAlpha / 3;

            // The relative trench depth is clamped to [0, 1], so the trench factor stays between 1
            // and 1.5.
            double gap_trench_depth = (1.25 * Models.FreeSpanInputData.TrenchDepth - Models.FreeSpanInputData.GapHeight) / Models.FreeSpanInputData.PipeOd;

            if (gap_trench_depth < 0) gap_trench_depth = 0;
            if (gap_trench_depth > 1) gap_trench_depth = 1;

            dKsiTrench = 1 + 0.5 * gap_trench_depth;

            return (3 * dKsiProxi * dKsiMass * dKsiAlpha * dKsiTrench / u_red_vel);

        }

         /// <summary>
         /// Ties return d1. A NaN d1 fails the test and returns d2. dMin_2 below behaves the same
         /// way.
         /// </summary>
         public static double dMax_2(double d1, double d2)
        {
            if (d1 >= d2)
                return d1;

            return d2;
        }

        public static double dMin_2(double d1, double d2)
        {
            if (d1 <= d2)
                return d1;

            return d2;
        }

        /// <summary>
        /// Builds the overall outer diameter of the current profile from values the comparison
        /// treats as millimetres. It takes the steel OD, adds two of each of the five external
        /// coating thicknesses and the concrete thickness, and converts the total to metres.
        /// </summary>
        public static double OverallOuterDiameter()
        {
            //Temp attempt to assist with the MELVENIX coating function calc - totally dodgy
            //Use this as altenative to sending in the OD from the consumer (it is used in many places!)
            //This assumes a simplified 6 layer concrete/network of pipes scheme

            string sdummy;

            sdummy = Model.DataStructure.ProfileDataOperations.GetStringValue("OdIdChoice", Model.DataStructure.Data.ProfileIndex, "");
            double d = Model.DataStructure.ProfileDataOperations.GetDoubleValue("Diameter", Model.DataStructure.Data.ProfileIndex, 0.0);
            double t = Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThicknessNom", Model.DataStructure.Data.ProfileIndex, 0.0);

            double t_steel;

            // Unlike UtilityBurst, this comparison ignores case, so "od" also marks the diameter
            // as outer. Both thicknesses are added here before the 0.001 scaling.
            if (sdummy.ToLower().Equals("od"))
                t_steel = d;
            else
                t_steel = d + 2 * t;

            double d2 = t_steel;

            // The loop covers coating layers 1 to 5. A missing layer reads as 0.
            for (int i = 1; i < 6; i++)
            {

                sdummy = "Thick" + i + "ExtCoat";
                d2 = d2 + 2 * Model.DataStructure.ProfileDataOperations.GetDoubleValue(sdummy, Model.DataStructure.Data.ProfileIndex, 0.0);
            }

            // For example a 500 OD, two coats of 3 and concrete of 50 give 500 + 12 + 100 = 612,
            // returned as 0.612.
            d2 = d2 + 2 * Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThickConcrete", Model.DataStructure.Data.ProfileIndex, 0.0);

            //Assume that input data is given in mm - need to convert the output to metres

            return d2 * 0.001;
        }

        /// <summary>
        /// Computes arcosh(x) = ln(x + √(x² − 1)). x below 1 gives NaN.
        /// </summary>
        public static double InvCos_H(double x)
        {
            //Hyperbolic inverse cosine function used in various MELVENIX functions that get called
            return Math.Log((x + Math.Sqrt(x * x - 1)));
        }

         public static double Sin_H(double x)
        {
            //Hyperbolic sine function used in various MELVENIX functions that get called
            return (Math.Exp(x) - Math.Exp(-x)) / 2;
        }

        /// <summary>
        /// Lateral cylinder area π·D·L. For example D = 0.5 and L = 12 give about 18.85.
        /// </summary>
        public static double PipeSurfaceArea(double dOuterDiameterM, double dLengthM)
        {
            double dPi;

            dPi = 4.0 * Math.Atan(1.0);

            return (dPi * dOuterDiameterM * dLengthM);
        }

        /// <summary>
        /// The area is π·ID·L minus the two strips of width dAirGap. A negative result is replaced
        /// by 100.
        /// </summary>
        public static double GetFinalSurfaceArea(double dAnodeLength, double dAnodeInnerDia, double dAirGap, double dInsertVolume, double dFinalMass, double dMaterialDensity)
        {
            //For anode initial surface area calculation
            //Inputs are all in metres
            double dPi;
            double h;
            double af;

            dPi = 4.0 * Math.Atan(1.0);
            h = dAnodeInnerDia / 2;
            // For example ID = 0.5, L = 0.3 and gap = 0.01 give 0.4712 − 0.006 = 0.4652.
            af = 2 * dPi * h * dAnodeLength - 2 * dAirGap * dAnodeLength;

            if (af < 0)
                return 100;

            return af;
        }

        /// <summary>
        /// Computes the outer cylinder minus the bore, minus two gap slabs through the thickness,
        /// minus the insert. For example ID = 0.5, t = 0.05, L = 0.3, gap 0.01 and no insert give
        /// 0.08482 − 0.05890 − 0.0003 ≈ 0.0256.
        /// </summary>
        public static double GetInitialNetAnodeVolume(double dAnodeInnerDia, double dAnodeThickness, double dAnodeLength,
                            double dAirGap, double dInsertVolume)
        {
            //For calculation of anode initial net volume
            //Inputs are all in metres

            double dPi, v1, v2, v3;

            dPi = 4.0 * Math.Atan(1.0);

            v1 = (dPi / 4) * Math.Pow(dAnodeInnerDia + 2 * dAnodeThickness, 2) * (dAnodeLength);
            v2 = dPi * Math.Pow((dAnodeInnerDia / 2), 2) * dAnodeLength;
            v3 = (2 * (dAnodeThickness * dAirGap * dAnodeLength));

            return v1 - v2 - v3 - dInsertVolume;
        }

        /// <summary>
        /// The material name is matched case-insensitively. Out-of-range temperatures set bOK to
        /// false and return 0. An unrecognised material leaves bOK true and also returns 0.
        /// </summary>
        public static double GetClosedCircuitPotensial(string sAnodeMaterial, bool bBuried, double dAnodeTemperature,
                            ref bool bOK)
        {
            //Closed circuit potential for anode
            const double dClosedCircuitPotentialZincSubSea = -1.03;     //V vs. Ag/AgCl/Seawater;
            const double dClosedCircuitPotentialZincBuried = -0.98;     //V vs. Ag/AgCl/Seawater;
            double dClosedCircuitPotentialAluminium = -1.05;     //V vs. Ag/AgCl/Seawater;
            double dClosedCircuitPotentialAluminiumBuried = -1.0;     //V vs. Ag/AgCl/Seawater;

            bOK = true;

            double dClosedCircuitPotential = 0;

            if (sAnodeMaterial.ToUpper().Equals("ZINC"))
            {
                if (dAnodeTemperature > 50)
                {
                    //Not appropriate above 50degC
                    bOK = false;
                }
                else if (bBuried)
                    dClosedCircuitPotential = dClosedCircuitPotentialZincBuried;
                else
                    dClosedCircuitPotential = dClosedCircuitPotentialZincSubSea;
            }

            else if (sAnodeMaterial.ToUpper().Equals("ALUMINIUM"))
            {
                // Above 60 °C an unburied aluminium anode moves linearly toward −1.0 at 80 °C. For
                // example 70 °C gives −1.05 + 0.025 = −1.025.
                if (dAnodeTemperature > 80)
                    bOK = false;

                else if (bBuried)
                    dClosedCircuitPotential = dClosedCircuitPotentialAluminiumBuried;

                else if (dAnodeTemperature <= 60)
                    dClosedCircuitPotential = dClosedCircuitPotentialAluminium;
                else
                    dClosedCircuitPotential = dClosedCircuitPotentialAluminium + 0.05 * (dAnodeTemperature - 60) / (80 - 60);
            }

            return dClosedCircuitPotential;
        }

        /// <summary>
        /// Picks a current density from four temperature bands, each including its upper limit, so
        /// 50 °C uses the lowest band. A NaN temperature matches no band and returns 0.
        /// </summary>
        public static double GetDesignCurrentDensitiyRPF103(bool bBuried, double dInternalFluidTempC)
        {
            //Calculate design current density (A/m2)
            //From RPF-103 (from appendix 2), covers oil and gas pipelines

            double dIcmVal = 0;

            if (!bBuried)
            {
                //Free corrosion rate = 0.1mm/yr for submerged subsea structures

                if (dInternalFluidTempC <= 50)
                    dIcmVal = 0.05;

                else if (dInternalFluidTempC > 50 && dInternalFluidTempC <= 80)
                    dIcmVal = 0.06;

                else if (dInternalFluidTempC > 80 && dInternalFluidTempC <= 120)
                    dIcmVal = 0.07;

                else if (dInternalFluidTempC > 120)
                    dIcmVal = 0.1;
            }
            else
            {
                //Buried structures - not used in prac term for pipelines as a whole
                //It assumes coated structures so weighed up as 30% of the Tfl values

                if (dInternalFluidTempC <= 50)
                    dIcmVal = 0.02;

                else if (dInternalFluidTempC > 50 && dInternalFluidTempC <= 80)
                    dIcmVal = 0.025;

                else if (dInternalFluidTempC > 80 && dInternalFluidTempC <= 120)
                    dIcmVal = 0.03;

                else if (dInternalFluidTempC > 120)
                    dIcmVal = 0.04;
            }

            return dIcmVal;
        }

        /// <summary>
        /// Returns the integer ceiling within Int32 range. Convert.ToInt32 throws OverflowException
        /// outside that range.
        /// </summary>
        public static int IntRoundUp(double a)
        {
            //Rounds up to next highest integer

            int b;

            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4. The check
            // below still lifts 2.5 to 3.
            b = Convert.ToInt32(a);

            // Only a positive remainder adds one. For example 2.3 becomes 3, 2.7 stays 3, and −2.3
            // stays −2.
            if ((a - b) > 0)
                b = b + 1;

            return b;
        }

        /// <summary>
        /// Returns 2b(√(a² + a1) − a), the positive root of a quadratic in the spacing. d equals
        /// a², and b·a1 equals 2·dDrivingVoltage.
        /// </summary>
        public static double MaxSpacing(double dDia, double dThi, double dRhoMe, double dCBF_f, double dDrivingVoltage,
                    double dIcfTot, double dicm, double dRaf, double dLTot)
        {
            double b, a, d, a1;

            b = (dThi * (dDia - dThi)) / (dRhoMe * dDia * dCBF_f * dicm);
            a = 2 * dRaf * dIcfTot / dLTot;
            d = (4 * Math.Pow(dRaf, 2) * Math.Pow(dIcfTot, 2) / Math.Pow(dLTot, 2));
            a1 = (2 * dRhoMe * dicm * dCBF_f * dDia / (dThi * (dDia - dThi))) * dDrivingVoltage;

            // With dRaf = 0, a vanishes and the result reduces to 2b√a1, which equals
            // 2√(2·dDrivingVoltage·b).
            return 2 * b * (-a + (Math.Pow(d + a1, 0.5)));
            
        }
    }
}

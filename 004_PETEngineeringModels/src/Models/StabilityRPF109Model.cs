/*
 * Runs a pipe stability check and a separate required-weight estimate, passing all inputs and
 * results through the static fields of StabilityRPF109InputData. Stability_RPF109_ReadInput fills
 * those fields from the current profile and echoes inputs to the report data. Calculate then
 * resets the solver flags and calls Stablelines, which hands the fields to the StableLines15_00
 * solver and copies its lateral and vertical weights and ratios back into the shared fields and
 * the stability report. RequiredWeight does not call that solver: it scans wave phase angles for a
 * peak force-based weight and relaxes a weight guess toward it until the two agree. Because every
 * value is static, ReadInput must run before Calculate for the same profile and load case, and
 * runs that overlap write over each other's values.
 */
namespace PET.EngineeringModels.Models
{
    public class StabilityRPF109Model
    {
        /// <summary>
        /// Fixes the solver settings for one run: a single direction, the Intermediate criterion,
        /// zero optional terms and a y_intermediate of 10. It also clears the message and flag
        /// fields, so that flags and messages from an earlier run do not reach the solver. Any
        /// exception is turned into a returned message ending with the exception text, while solver
        /// errors and warnings arrive through errorMsg and warngMsg instead.
        /// </summary>
        public string Calculate(ref string errorMsg, ref string warngMsg, int loadcase)
        {
            //Supolied input variables

            StabilityRPF109InputData.NumberOfDirections = 1;
            StabilityRPF109InputData.StabilityCriterion = "Intermediate";
            StabilityRPF109InputData.sErrorMessage = "";
            StabilityRPF109InputData.sWarningMessage = "";
            StabilityRPF109InputData.bGammaCheck = false;
            StabilityRPF109InputData.waterfilled_operation = false;
            StabilityRPF109InputData.waterfilled_empty = false;
            StabilityRPF109InputData.CurrentCorrection = true;
            StabilityRPF109InputData.ThickCalcs = true;
            StabilityRPF109InputData.bError = false;
            StabilityRPF109InputData.bWarning = false;
            StabilityRPF109InputData.ConcDensity = true;
            StabilityRPF109InputData.bCheckOptimize = false;
            StabilityRPF109InputData.theta = 0.0d;
            StabilityRPF109InputData.t_mgrt = 0.0d;
            StabilityRPF109InputData.rho_mgrt = 0.0d;
            StabilityRPF109InputData.theta_pipe = 0.0d;
            StabilityRPF109InputData.my = 0.0d;
            StabilityRPF109InputData.r_perm_z = 0.0d;
            StabilityRPF109InputData.z_t = 0.0d;
            StabilityRPF109InputData.z_pi = 0.0d;
            StabilityRPF109InputData.gamma_SC_operation = 0.0d;
            StabilityRPF109InputData.y_intermediate = 10.0d;
            // Because gamma_SC_empty is declared as object, this line stores a boxed int zero, not
            // a double.
            StabilityRPF109InputData.gamma_SC_empty = 0;

            try
            {
                // Any messages that Stablelines has already appended through its ref parameters
                // stay with the caller, even when a later step throws.
                Stablelines(ref errorMsg, ref warngMsg, loadcase);
            }
            catch (System.Exception excep)
            {
                // The exception message is appended directly after the fixed text, with no
                // separator between them.
                return "Error in stability calculations. Check input." + excep.Message;
            }
            return "";
        }

        /// <summary>
        /// Builds a new solver instance on every call and passes it the shared fields. Arguments
        /// marked ref may be replaced by the solver, so those fields can hold different values
        /// after the call. Results go both to the shared result arrays and to the stability report
        /// data.
        /// </summary>
        public static void Stablelines(ref string errorMsg, ref string warngMsg, int loadcase)
        {
            PET.EngineeringModels.StableLines15_00.Main stablelines = new PET.EngineeringModels.StableLines15_00.Main();

            stablelines.ExecuteStableLines(StabilityRPF109InputData.NumberOfDirections, ref StabilityRPF109InputData.H_s, ref StabilityRPF109InputData.T_p, ref StabilityRPF109InputData.U_c, ref StabilityRPF109InputData.WaveDirections, ref
                StabilityRPF109InputData.CurrentDirections, StabilityRPF109InputData.SpreadingExponent, StabilityRPF109InputData.t_storm, StabilityRPF109InputData.theta, ref StabilityRPF109InputData.CurVelRefHeight, ref
                StabilityRPF109InputData.Depth, ref StabilityRPF109InputData.SteelOD, StabilityRPF109InputData.SteelTh, StabilityRPF109InputData.ConcrTh, StabilityRPF109InputData.t_mgrt, ref StabilityRPF109InputData.t_coat, WeightAndVolumeInputData.CutBackLength, StabilityRPF109InputData.ExtWaterDens,
                ref StabilityRPF109InputData.rho_coat, WeightAndVolumeInputData.FieldCoatDens, StabilityRPF109InputData.SteelDens, StabilityRPF109InputData.ContentDens, StabilityRPF109InputData.ConcrDens, StabilityRPF109InputData.rho_mgrt, StabilityRPF109InputData.theta_pipe, StabilityRPF109InputData.z_0, StabilityRPF109InputData.RPVOp, StabilityRPF109InputData.RPVEm, StabilityRPF109InputData.my, StabilityRPF109InputData.ClayShearStrength, StabilityRPF109InputData.gamma_s_mark, StabilityRPF109InputData.gamma_s, StabilityRPF109InputData.SoilType, StabilityRPF109InputData.StabilityCriterion, StabilityRPF109InputData.r_perm_z, StabilityRPF109InputData.z_t, StabilityRPF109InputData.z_pi, StabilityRPF109InputData.gamma_SC_operation, StabilityRPF109InputData.gamma_SC_empty, StabilityRPF109InputData.gamma, StabilityRPF109InputData.bGammaCheck, StabilityRPF109InputData.y_intermediate, StabilityRPF109InputData.waterfilled_operation, ref StabilityRPF109InputData.waterfilled_empty, StabilityRPF109InputData.NeglectBoundaryLayer, StabilityRPF109InputData.ThickCalcs, ref StabilityRPF109InputData.bError, ref StabilityRPF109InputData.sErrorMessage, ref StabilityRPF109InputData.bWarning, ref StabilityRPF109InputData.sWarningMessage, StabilityRPF109InputData.ConcDensity,
                StabilityRPF109InputData.bCheckOptimize);
            // The solver's messages are appended rather than assigned. Calculate clears
            // sErrorMessage and sWarningMessage first, so when called through it, only this run's
            // text is added.
            errorMsg = errorMsg + StabilityRPF109InputData.sErrorMessage;
            warngMsg = warngMsg + StabilityRPF109InputData.sWarningMessage;

            // Slot 0 receives the lateral result: the maximum required operating weight, plus the
            // steel and concrete thicknesses the solver reports for the content-filled case.
            StabilityRPF109InputData.ReqWeightStability[0] = stablelines.ReturnMaxWeightOperation();
            StabilityRPF109InputData.ReqSteelStability[0] = stablelines.PD_ContentFilled.t_steel;
            StabilityRPF109InputData.ReqConcreteStability[0] = stablelines.PD_ContentFilled.t_conc;
            // The ratio is the pipe's own submerged weight divided by the required weight, so 1 or
            // more means the pipe weighs at least what is required; for example, 300 against a
            // required 400 gives 0.75.
            StabilityRPF109InputData.URatioStability[0] = stablelines.PD_ContentFilled.w_s_original / stablelines.ReturnMaxWeightOperation();
            // Slot 2 holds the vertical result, computed the same way against the solver's
            // vertical required weight; slot 1 is left as it was.
            StabilityRPF109InputData.ReqWeightStability[2] = stablelines.w_s_vertical_contentfilled;
            StabilityRPF109InputData.URatioStability[2] = stablelines.PD_ContentFilled.w_s_original / stablelines.w_s_vertical_contentfilled;
            // PipeSubmWeight is overwritten with the solver's submerged weight, replacing the
            // value that ReadInput got from GetWeightsAndDiameters.
            StabilityRPF109InputData.PipeSubmWeight = stablelines.PD_ContentFilled.w_s_original;

            // The report copies only slots 0 and 2; Req10DWeight and Req10DURatio receive the
            // lateral values.
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.Req10DWeight = StabilityRPF109InputData.ReqWeightStability[0];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.Req10DURatio = StabilityRPF109InputData.URatioStability[0];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.ReqSteelStability = StabilityRPF109InputData.ReqSteelStability[0];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.ReqConcreteStability = StabilityRPF109InputData.ReqConcreteStability[0];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.ReqVerticalStability = StabilityRPF109InputData.ReqWeightStability[2];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.ReqVerticalURatio = StabilityRPF109InputData.URatioStability[2];
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.SubmergedWeightRP_F109 = StabilityRPF109InputData.PipeSubmWeight;
        }

        /// <summary>
        /// Estimates a required submerged weight by fixed-point iteration. A weight guess sets the
        /// clay friction factor, the peak of the force expression over wave phase gives a required
        /// weight, and the guess moves part way toward it. This repeats until the two agree within
        /// 0.1 percent or 1000 passes have run. Besides the return value, it writes dUd, the peak
        /// wave velocity and force components, dFw, dMu for clay, and the phase angle in
        /// StabilityRPF109InputData.dPhaseAngle. od must be nonzero, and for non-clay soils the dMu
        /// passed in must be nonzero, because the scan divides by it.
        /// </summary>
        public double RequiredWeight(double od, ref double dMu, double dUs, double dTu, ref double dUd, ref double dUwMax,
                                      ref double dFdMax, ref double dFiMax, ref double dFlMax, ref double dFw, double dA0, double dKb, double dKc, double dSu,
                                      double dZ0a, double dZr)
        {
            double dUw, dReqWeight, dDragF, dInertiaF, dLiftF, dWeightOfDisplace;
            int intCounter; // aux loop counter;
            double dAux, dAux2;
            int I;

            intCounter = 0; //start counter
            dReqWeight = -1.0d;
            // dPhaseAngle stays at -1 only if no pass of the scan accepts any angle.
            StabilityRPF109InputData.dPhaseAngle = -1.0d;
            if (StabilityRPF109InputData.NeglectBoundaryLayer == false)
            {
                // Without the boundary-layer option, CurrentVelocity is divided by
                // ln(CurVelRefHeight/dZ0a + 1) and multiplied by (1 + dZ0a/od)·ln(od/dZ0a + 1) −
                // 1, since 1/(od/dZ0a) is just dZ0a/od; this is a logarithmic profile averaged
                // over the pipe height. dZ0a must be above zero for this branch.
                dUd = StabilityRPF109InputData.CurrentVelocity / PET.EngineeringModels.Calculations.Calculator.LN(StabilityRPF109InputData.CurVelRefHeight / dZ0a + 1) * ((1 + 1 / (od / dZ0a)) * PET.EngineeringModels.Calculations.Calculator.LN(od / dZ0a + 1) - 1);
            }
            else
            {
                // With the option set, the reference velocity is used as it is, with no height
                // correction.
                dUd = StabilityRPF109InputData.CurrentVelocity;
            }
            // Only the component across the pipe counts: the velocity is scaled by |sin| of
            // CurrAngle in degrees, so 90 gives the full value, 30 gives half, and 0 or 180 gives
            // zero.
            dUd = dUd * System.Math.Abs(System.Math.Sin(StabilityRPF109InputData.CurrAngle * System.Math.PI / 180));
            // dLiftF and dDragF hold 0.5·density·od·coefficient, the factors per squared velocity;
            // they are multiplied by the velocity terms later.
            dLiftF = 0.5d * StabilityRPF109InputData.ExtWaterDens * od * StabilityRPF109InputData.LiftCoeff;
            dDragF = 0.5d * StabilityRPF109InputData.ExtWaterDens * od * StabilityRPF109InputData.DragCoeff;
            dInertiaF = 0.0d;
            // The inertia factor stays zero when dTu is 0, which keeps the division by the period
            // out of that case; otherwise it scales with 2π·dUs/dTu, the acceleration amplitude
            // for that period.
            if (dTu != 0)
            {
                dInertiaF = 0.7853981633974483d * StabilityRPF109InputData.ExtWaterDens * System.Math.Pow(od, 2) * StabilityRPF109InputData.InertiaCoeff * 2 * System.Math.PI * dUs / dTu;
            }
            // dFw defaults to 1.2 when dUs is 0, because the ratio dUd/dUs cannot be formed;
            // otherwise the calibration uses dKc and that ratio.
            dFw = 1.2d;
            if (dUs != 0)
            {
                dFw = PET.EngineeringModels.Calculations.Calculator.CalibratedFactorFw(dKc, dUd / dUs);
            }
            // The starting guess is 1.2 times the water density, Calculator.Area(od, od / 2) and
            // 9.81, so it depends only on the diameter and the water density.
            dWeightOfDisplace = 1.2d * StabilityRPF109InputData.ExtWaterDens * PET.EngineeringModels.Calculations.Calculator.Area(od, od / 2) * 9.81d;
            do
            {
                // For clay, the friction factor is recomputed on each pass from
                // od·ClayShearStrength/dWeightOfDisplace, so it follows the current guess; for any
                // other soil text, dMu keeps the value the caller passed in. The test ignores
                // case, and SoilType must not be null.
                if (StabilityRPF109InputData.SoilType.ToLower().Equals("clay"))
                {
                    dMu = PET.EngineeringModels.Calculations.Calculator.ClayFrictionFactor(1 / (dWeightOfDisplace / od / StabilityRPF109InputData.ClayShearStrength));
                }
                dReqWeight = 0.0d; // Reset for every iteration
                                   // --------------------------------------------------------------------------------------
                                   // Find the value of Peak within 0 and 360 degree of wave angles
                                   // --------------------------------------------------------------------------------------
                for (I = 0; I <= 360; I++)
                {
                    // The angle steps by 1 degree, and dUw is the wave velocity at that phase plus
                    // the steady current dUd.
                    dAux = I * System.Math.PI / 180;
                    dUw = dUs * System.Math.Cos(dAux) + dUd;
                    // Drag uses dUw·|dUw|, so its sign follows the flow, while inertia follows the
                    // sine of the phase. After the division on the next line, the value equals
                    // (drag + inertia)/dMu + lift, all multiplied by dFw.
                    dAux2 = (dDragF * dUw * System.Math.Abs(dUw) + dInertiaF * System.Math.Sin(dAux) + dLiftF * dUw * dUw * dMu) * dFw;
                    dAux2 = dAux2 / dMu;
                    // The scan stops at the first angle where the value falls, so it keeps the
                    // first peak met while rising from 0 degrees, and the >= test moves the peak
                    // forward on ties. If the value at 0 degrees is negative, the scan stops at
                    // once and leaves dReqWeight at 0.
                    if (dAux2 >= dReqWeight)
                    {
                        dReqWeight = dAux2;
                        StabilityRPF109InputData.dPhaseAngle = I;
                    }
                    else
                    {
                        break;
                    }
                }
                // Convergence is judged against 0.1 percent of the current guess, so the tolerance
                // changes as the guess changes.
                if (System.Math.Abs(dWeightOfDisplace - dReqWeight) > 0.001 * dWeightOfDisplace)
                {
                    intCounter = intCounter + 1;
                    // The guess moves 40 percent of the way toward the new required weight; for
                    // example, a guess of 100 and a required weight of 200 give 0.4·200 + 0.6·100
                    // = 140 for the next pass.
                    dWeightOfDisplace = 0.4d * dReqWeight + 0.6d * dWeightOfDisplace;
                    // dReqWeight is reset at the top of the next pass, so if the loop ends on the
                    // count limit, the last computed weight is kept for the mean returned.
                }
                else
                {
                    break;
                }
            } while (intCounter < 1000);
            //  -----------------------------------------------------------------------------------
            dUwMax = dUs * System.Math.Cos(StabilityRPF109InputData.dPhaseAngle * System.Math.PI / 180);
            // The peak components are recomputed at the phase angle from the last scan, using the
            // wave velocity plus dUd. Unlike the scan value, they are not multiplied by dFw, and
            // the lift here is not multiplied by dMu.
            dFlMax = dLiftF * System.Math.Pow(dUwMax + dUd, 2);
            dFdMax = dDragF * (dUwMax + dUd) * System.Math.Abs(dUwMax + dUd);
            dFiMax = dInertiaF * System.Math.Sin(StabilityRPF109InputData.dPhaseAngle * System.Math.PI / 180);
            // The result is the mean of the last required weight and the current guess. After
            // convergence the two differ by at most 0.1 percent of the guess, so the mean lies
            // close to both.
            return 0.5d * (dReqWeight + dWeightOfDisplace);
        }

        /// <summary>
        /// Loads profile values, converting mm to metres, and writes echo values to the report. It
        /// reads the shared MELVENIX and weight models first. loadcase must be 0..2, but only 0 and 1
        /// have a target lateral ratio.
        /// </summary>
        public static void Stability_RPF109_ReadInput(ref string errorMessage, bool chkNeglectBoundaryLayer, int loadcase)
        {
            // The two shared models are read first, before any of the profile values below, which
            // are all taken from the row at Data.ProfileIndex.
            PET.EngineeringModels.Models.FENVARIOModel.FENVARIO_ReadInput();
            PET.EngineeringModels.Models.WeightAndVolumeModel.WeightAndVolume_ReadInput();

            // SteelDChk decides how Diameter is read: the text od, in any case, makes it the outer
            // diameter, and any other text makes it the inner one. The value must not be null.
            StabilityRPF109InputData.SteelDChk = PET.Model.DataStructure.ProfileDataOperations.GetStringValue("OdIdChoice", PET.Model.DataStructure.Data.ProfileIndex, "");
            StabilityRPF109InputData.SteelD = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Diameter", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001;

            // Dividing by 0.001 undoes the scaling, so the report receives the diameter and wall
            // thickness in the profile's own units.
            PET.Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][0] = StabilityRPF109InputData.SteelD / 0.001;

            StabilityRPF109InputData.SteelTh = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThicknessNom", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001;

            PET.Model.DataStructure.Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][1] = StabilityRPF109InputData.SteelTh / 0.001;

            // For a diameter of 0.5 and a wall of 0.02, the od choice gives an OD of 0.5 and an ID
            // of 0.46, while any other choice gives an OD of 0.54 and an ID of 0.5.
            if (StabilityRPF109InputData.SteelDChk.ToLower().Equals("od"))
            {
                StabilityRPF109InputData.SteelOD = StabilityRPF109InputData.SteelD;
                StabilityRPF109InputData.SteelID = StabilityRPF109InputData.SteelOD - 2 * StabilityRPF109InputData.SteelTh;
            }
            else
            {
                StabilityRPF109InputData.SteelOD = StabilityRPF109InputData.SteelD + 2 * StabilityRPF109InputData.SteelTh;
                StabilityRPF109InputData.SteelID = StabilityRPF109InputData.SteelD;
            }

            StabilityRPF109InputData.SteelDens = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("SteelMassDensity", PET.Model.DataStructure.Data.ProfileIndex, 0);

            // The concrete thickness is stored scaled by 0.001 and reported multiplied by 1000, so
            // the report shows the profile value.
            StabilityRPF109InputData.ConcrTh = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("ThickConcrete", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001;

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WeightCoatingThickness = StabilityRPF109InputData.ConcrTh * 1000;

            StabilityRPF109InputData.ConcrDens = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("DensConcrete", PET.Model.DataStructure.Data.ProfileIndex, 0);

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WeightCoatingDensity = StabilityRPF109InputData.ConcrDens;

            // GetWeightsAndDiameters fills the submerged and dry weights and the pipe diameters
            // through ref, and the text it returns is appended to errorMessage.
            errorMessage = errorMessage + PET.EngineeringModels.Calculations.Calculator.GetWeightsAndDiameters(ref StabilityRPF109InputData.PipeSubmWeight, ref StabilityRPF109InputData.PipeDryWeight, ref StabilityRPF109InputData.PipeOd, ref StabilityRPF109InputData.PipeId);

            StabilityRPF109InputData.ContentDens = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("StabilityContentDensity", PET.Model.DataStructure.Data.ProfileIndex, 0);

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.IntMassDens = StabilityRPF109InputData.ContentDens;

            // The reported outer diameter is PipeOd from GetWeightsAndDiameters, not the steel
            // diameter computed above.
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.OuterDiameter = StabilityRPF109InputData.PipeOd * 1000;

            StabilityRPF109InputData.SoilType = PET.Model.DataStructure.ProfileDataOperations.GetStringValue("SoilType", PET.Model.DataStructure.Data.ProfileIndex, "");

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.SoilType = StabilityRPF109InputData.SoilType;

            StabilityRPF109InputData.ClayShearStrength = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("ClayShearStrength", PET.Model.DataStructure.Data.ProfileIndex, 0);
            StabilityRPF109InputData.SoilDensity = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("SoilWeight0", PET.Model.DataStructure.Data.ProfileIndex, 0);

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.FrictionComment = "";

            StabilityRPF109InputData.Depth = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Depth", PET.Model.DataStructure.Data.ProfileIndex, 0);
            StabilityRPF109InputData.ExtWaterDens = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("ExtMassDens", PET.Model.DataStructure.Data.ProfileIndex, 0);

            // Only slots 0 and 1 come from the profile; slot 2 is set to Sinking.
            StabilityRPF109InputData.LoadCombination[0] = PET.Model.DataStructure.ProfileDataOperations.GetStringValue("StabilityLoadComb0", PET.Model.DataStructure.Data.ProfileIndex, "");
            StabilityRPF109InputData.LoadCombination[1] = PET.Model.DataStructure.ProfileDataOperations.GetStringValue("StabilityLoadComb1", PET.Model.DataStructure.Data.ProfileIndex, "");
            StabilityRPF109InputData.LoadCombination[2] = "Sinking";

            StabilityRPF109InputData.CurVelRefHeight = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("CurrRefHeight", PET.Model.DataStructure.Data.ProfileIndex, 0);

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.CurrentRefHeight = StabilityRPF109InputData.CurVelRefHeight;
            // CurrentVelocity is set to 0 here, and that zero is what the report receives for this
            // load case; RequiredWeight reads this field as its current.
            StabilityRPF109InputData.CurrentVelocity = 0;

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.CurrentVelocity[loadcase] = StabilityRPF109InputData.CurrentVelocity;

            // The six combination texts map to codes 1 to 6, used for both RPVOp and RPVEm, by a
            // substring test. A text that matches none of them, such as the Sinking entry for
            // loadcase 2, leaves RPVOp and RPVEm as an earlier run set them, or 0 if none has.
            if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("1-year and 1-year RPV Combination") == true)
            {
                StabilityRPF109InputData.RPVOp = 1;
                StabilityRPF109InputData.RPVEm = 1;
            }
            else if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("1-year and 10-year RPV Combination") == true)
            {
                StabilityRPF109InputData.RPVOp = 2;
                StabilityRPF109InputData.RPVEm = 2;
            }
            else if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("1-year and 100-year RPV Combination") == true)
            {
                StabilityRPF109InputData.RPVOp = 3;
                StabilityRPF109InputData.RPVEm = 3;
            }
            else if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("10-year and 10-year RPV Combination" ) == true)
            {
                StabilityRPF109InputData.RPVOp = 4;
                StabilityRPF109InputData.RPVEm = 4;
            }
            else if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("10-year and 100-year RPV Combination" ) == true)
            {
                StabilityRPF109InputData.RPVOp = 5;
                StabilityRPF109InputData.RPVEm = 5;
            }
            else if (StabilityRPF109InputData.LoadCombination[loadcase].Contains("100-year and 100-year RPV Combination" ) == true)
            {
                StabilityRPF109InputData.RPVOp = 6;
                StabilityRPF109InputData.RPVEm = 6;
            }

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.CurrentVelocity[loadcase] = StabilityRPF109InputData.CurrentVelocity;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.CurrentAngle[loadcase] = StabilityRPF109InputData.CurrAngle;

            StabilityRPF109InputData.NeglectBoundaryLayer = chkNeglectBoundaryLayer;

            // Wave height, peak period and peakedness are set to 0 and reported as 0; the solver
            // instead receives the per-return-period arrays H_s and T_p filled below.
            StabilityRPF109InputData.WaveSignHeight = 0;

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WaveHeight[loadcase] = StabilityRPF109InputData.WaveSignHeight;

            StabilityRPF109InputData.WavePeakPeriod = 0;

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WavePeriod[loadcase] = StabilityRPF109InputData.WavePeakPeriod;

            StabilityRPF109InputData.Peakedness = 0;

            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WavePeakedness[loadcase] = StabilityRPF109InputData.Peakedness;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WaveHeight[loadcase] = StabilityRPF109InputData.WaveSignHeight;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WavePeriod[loadcase] = StabilityRPF109InputData.WavePeakPeriod;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WavePeakedness[loadcase] = StabilityRPF109InputData.Peakedness;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WaveAngle[loadcase] = StabilityRPF109InputData.WaveAngle;
            PET.Model.DataStructure.Data.ResultsData.StabilityReportData.WaveSpreading[loadcase] = StabilityRPF109InputData.SpreadingExponent;



            // Loadcase 2 matches no case here, so TargetURatioLat keeps whatever value it already
            // had.
            switch (loadcase)
            {
                case 0:
                    StabilityRPF109InputData.TargetURatioLat = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("StabilityTargetURatio", PET.Model.DataStructure.Data.ProfileIndex, 0);
                    break;
                case 1:
                    StabilityRPF109InputData.TargetURatioLat = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("StabilityTargetURatioLat2", PET.Model.DataStructure.Data.ProfileIndex, 0);
                    break;
            }

            StabilityRPF109InputData.TargetURatioVrt = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("StabilityTargetURatioVert", PET.Model.DataStructure.Data.ProfileIndex, 0);

            // U_c, H_s and T_p are 3×1 arrays with a lower bound of 1, so rows 1 to 3 take the
            // 001yr, 010yr and 100yr values in that order, with column index 1; an index of 0
            // would throw.
            StabilityRPF109InputData.U_c.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("CurrVel001yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 1, 1);
            StabilityRPF109InputData.U_c.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("CurrVel010yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 2, 1);
            StabilityRPF109InputData.U_c.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("CurrVel100yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 3, 1);

            StabilityRPF109InputData.H_s.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WaveHeight001yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 1, 1);
            StabilityRPF109InputData.H_s.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WaveHeight010yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 2, 1);
            StabilityRPF109InputData.H_s.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WaveHeight100yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 3, 1);

            StabilityRPF109InputData.T_p.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WavePeriod001yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 1, 1);
            StabilityRPF109InputData.T_p.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WavePeriod010yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 2, 1);
            StabilityRPF109InputData.T_p.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WavePeriod100yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 3, 1);

            // Only the 001yr spreading exponent, wave angle and current angle are read, matching
            // the single direction that Calculate sets; the single-element arrays are indexed from
            // 1.
            StabilityRPF109InputData.SpreadingExponent = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("SpreadingExponent001yr", PET.Model.DataStructure.Data.ProfileIndex, 0);
            StabilityRPF109InputData.WaveDirections.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("WaveAngle001yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 1);
            StabilityRPF109InputData.CurrentDirections.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("CurrAngle001yr", PET.Model.DataStructure.Data.ProfileIndex, 0), 1);

            // The five external coating layers go into arrays indexed 1 to 5; thicknesses are
            // scaled by 0.001 like the other lengths, while densities are stored unscaled.
            StabilityRPF109InputData.t_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Thick1ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001, 1);
            StabilityRPF109InputData.t_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Thick2ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001, 2);
            StabilityRPF109InputData.t_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Thick3ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001, 3);
            StabilityRPF109InputData.t_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Thick4ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001, 4);
            StabilityRPF109InputData.t_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Thick5ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0) * 0.001, 5);


            StabilityRPF109InputData.rho_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Dens1ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0), 1);
            StabilityRPF109InputData.rho_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Dens2ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0), 2);
            StabilityRPF109InputData.rho_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Dens3ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0), 3);
            StabilityRPF109InputData.rho_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Dens4ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0), 4);
            StabilityRPF109InputData.rho_coat.SetValue(PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("Dens5ExtCoat", PET.Model.DataStructure.Data.ProfileIndex, 0), 5);

            StabilityRPF109InputData.z_0 = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("BottomRoughness", PET.Model.DataStructure.Data.ProfileIndex, 0);

            StabilityRPF109InputData.gamma_s_mark = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("SubmergedUnitSoilWeight", PET.Model.DataStructure.Data.ProfileIndex, 0);

            StabilityRPF109InputData.gamma_s = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("DryUnitSoilWeight", PET.Model.DataStructure.Data.ProfileIndex, 0);
            StabilityRPF109InputData.gamma = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("gamma", PET.Model.DataStructure.Data.ProfileIndex, 0);

            StabilityRPF109InputData.t_storm = PET.Model.DataStructure.ProfileDataOperations.GetDoubleValue("t_storm", PET.Model.DataStructure.Data.ProfileIndex, 0);
        }
    }
}

/*
 * Estimates J-lay loads for one pipe profile. JLay_ReadInput loads the profile's values into the
 * static JLayInputData fields. Calculate then uses only those fields to derive top and horizontal
 * tension, touchdown distance, span length, curvature, moment and lay radius, so JLay_ReadInput
 * must run first. Calculate passes the maximum moment and horizontal tension to FENVARIOModel,
 * whose FENVARIOLoadCombLCC fills URatio and ThRequired. Calculate returns an empty string on
 * success and a fixed message when any exception is thrown.
 */
using System;
using PET.EngineeringModels.Calculations;
using PET.Model.Common;
using PET.Model.DataStructure;
namespace PET.EngineeringModels.Models
{
    public class JLayModel
    {
        public String Calculate(ref String warngMsg)
        {
            try
            {
                Double HyLayTenRaser = JLayInputData.Depth + JLayInputData.TensionerHeight;
                // LayAngle is in radians, converted in JLay_ReadInput. At an angle of zero the
                // divisor 1 - cos is zero, and double division then gives infinity or NaN instead
                // of throwing, so the catch never sees it.
                Double HyArcBend = JLayInputData.Depth / (1 - Math.Cos(JLayInputData.LayAngle));
                Double HxRaserLine = JLayInputData.TensionerHeight / Math.Sin(JLayInputData.LayAngle);
                // This is a length-weighted mean of submerged and dry weight. For example,
                // submerged 1000 and dry 1300 over lengths 300 and 100 give (300000 + 130000) /
                // 400 = 1075.
                Double Weight = ((JLayInputData.PipeSubmWeight * HyArcBend) + (JLayInputData.PipeDryWeight * HxRaserLine)) / (HyArcBend + HxRaserLine);
                JLayInputData.Tension = Weight * HyLayTenRaser / (1 - Math.Cos(JLayInputData.LayAngle));
                JLayInputData.HorizontalTension = JLayInputData.Tension * Math.Cos(JLayInputData.LayAngle);
                // W_CR is horizontal tension divided by weight. The touchdown distance and span
                // length below both scale with it.
                Double W_CR = JLayInputData.HorizontalTension / Weight;
                JLayInputData.TouchdownDistance = (W_CR * Calculator.InvCos_H(((HyLayTenRaser + W_CR) / W_CR)));
                JLayInputData.SpanLength = (W_CR * Calculator.Sin_H(JLayInputData.TouchdownDistance / W_CR));

                // When W_CR is not positive, MaxCurvature keeps whatever value the static field
                // already held.
                if (W_CR > 0)
                {
                    JLayInputData.MaxCurvature = 1 / W_CR;
                }

                JLayInputData.MaxMoment = JLayInputData.MaxCurvature * JLayInputData.Emod *
                                          Calculator.Inertia(JLayInputData.SteelOd, JLayInputData.SteelTh);

                // A zero LateralCoeffFric gives an infinite radius.
                JLayInputData.MinLayRadius = W_CR / JLayInputData.LateralCoeffFric;

                FENVARIOModel FENVARIOModel = new FENVARIOModel();

                FENVARIOModel.FENVARIO_SetInputLCC(JLayInputData.MaxMoment, JLayInputData.HorizontalTension,
                    JLayInputData.Depth, 0, 0, JLayInputData.IntDens, 1, "low", "operation", false, false);

                FENVARIOModel.FENVARIOLoadCombLCC(ref JLayInputData.URatio, ref JLayInputData.ThRequired,
                    "a", ref warngMsg, 0);
            }
            catch (Exception)
            {
                return "Error in J-lay calculations. Check input.";
            }
            return "";
        }

        public static void JLay_ReadInput(ref String errorMessage)
        {
            // Code mapping
            FENVARIOModel.FENVARIO_ReadInput();
            // This assigns rather than appends, so any earlier text in errorMessage is replaced.
            errorMessage = Calculator.GetWeightsAndDiameters(ref JLayInputData.PipeSubmWeight, ref JLayInputData.PipeDryWeight,
                ref JLayInputData.PipeOd, ref JLayInputData.PipeId);
            JLayInputData.IntDens = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
            Data.ResultsData.JLayReportData.IntMassDens = JLayInputData.IntDens;

            // The same content weight (IntDens times Calculator.Area for the inner diameter, times
            // 9.81) is added to both the submerged and the dry weight.
            JLayInputData.PipeSubmWeight += (JLayInputData.IntDens * Calculator.Area(JLayInputData.PipeId,
                                                                                     JLayInputData.PipeId / 2) * 9.81);
            JLayInputData.PipeDryWeight += (JLayInputData.IntDens * Calculator.Area(JLayInputData.PipeId,
                                                                                     JLayInputData.PipeId / 2) * 9.81);

            JLayInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            JLayInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0) * 0.001;
            JLayInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0) * 0.001;

            // The comparison ignores case. "od" means Diameter is the outer diameter; anything
            // else means it is the inner one. With Diameter 300 and wall 20, this gives ID 0.26 or
            // OD 0.34.
            if (JLayInputData.SteelDChk.ToLower().Equals("od"))
            {
                JLayInputData.SteelOd = JLayInputData.SteelD;
                JLayInputData.SteelId = JLayInputData.SteelOd - 2 * JLayInputData.SteelTh;
            }
            else
            {
                JLayInputData.SteelOd = JLayInputData.SteelD + 2 * JLayInputData.SteelTh;
                JLayInputData.SteelId = JLayInputData.SteelD;
            }
            JLayInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0) * 1e9;
            JLayInputData.LateralCoeffFric = ProfileDataOperations.GetDoubleValue("LateralCoeffFriction", Data.ProfileIndex, 0);
            Data.ResultsData.JLayReportData.LateralFriction = JLayInputData.LateralCoeffFric;
            JLayInputData.LayTension = ProfileDataOperations.GetDoubleValue("JLayTension", Data.ProfileIndex, 0) * 1000;
            // The angle is stored in radians for Calculate, and the report gets degrees back by
            // dividing.
            JLayInputData.LayAngle = ProfileDataOperations.GetDoubleValue("JLayAngle", Data.ProfileIndex, 0) * CommonData.degToRad;
            Data.ResultsData.JLayReportData.LayAngle = JLayInputData.LayAngle / CommonData.degToRad;
            JLayInputData.TensionerHeight = ProfileDataOperations.GetDoubleValue("JLayTensionerHeight", Data.ProfileIndex, 0);
            Data.ResultsData.JLayReportData.TensionerHeight = JLayInputData.TensionerHeight;
            JLayInputData.Depth = ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0);
            JLayInputData.ExtWaterDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0);

        }
    }

}

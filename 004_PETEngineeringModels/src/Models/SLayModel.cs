/*
 * Checks an S-lay pipe installation in two zones: along the stinger, and from touchdown through
 * the sagbend. SLayInputData holds inputs and results as static fields shared with the rest of the
 * program. SLay_ReadInput fills them from the active profile and results data, and Calculate then
 * reads them, so the read must come first. Calculate derives stinger curvature, strain and moment,
 * catenary tension, touchdown distance, span and minimum lay radius, and runs a FENVARIOModel
 * buckling check for each zone.
 */
using PET.EngineeringModels.Calculations;
using PET.Model.DataStructure;
using System;

namespace PET.EngineeringModels.Models
{
    public static class SLayInputData
    {
        public static double SteelTh, SteelD, SteelId, SteelOd, Emod, IntDens;            // Input steel parameters
        public static string SteelDChk;
        public static double PipeDryWeight, PipeOd, PipeId, PipeSubmWeight;               // Input pipe parameters
        public static double Depth, ExtWaterDens;                                         // Input environmental parameters
        public static double LayAngle, LateralCoeffFric, Tension, HorizontalTension,      // Input lay parameters
            TouchdownDistance, SpanLength, MinLayRadius, StingerRadius,
            Inclination, StingerHeight;
        /// <summary>
        /// Index 0 of each two-element array holds the stinger result, and index 1 the
        /// touchdown-to-sagbend result.
        /// </summary>
        public static double[] URatio = new double[2], ThRequired = new double[2];        // Calculated local buckling resistance
        public static double[] MaxMoment = new double[2], MaxStrain = new double[2],
            MaxCurvature = new double[2];
    }

    public class SLayModel
    {
        // S-lay calculations

        public string Calculate(ref string warngMsg)
        {
            try
            {
                // Vertical drop from stinger tip to seabed: depth plus stinger height, less the
                // height the stinger arc spans between inclination and lay angle, both in radians.
                double fDistanceToTouchdown = (SLayInputData.Depth + SLayInputData.StingerHeight -
                                               (SLayInputData.StingerRadius *
                                                (Math.Cos(SLayInputData.Inclination)
                                                 - Math.Cos(SLayInputData.LayAngle))));
                double fPipeBuoyWeight = SLayInputData.PipeSubmWeight;

                // Maximum curvature and moment in stinger
                SLayInputData.MaxCurvature[0] = 1 / (SLayInputData.StingerRadius + SLayInputData.SteelOd / 2);
                // Strain at the outer fibre is curvature times half the outer diameter, and the
                // moment is curvature times EI.
                SLayInputData.MaxStrain[0] = (SLayInputData.MaxCurvature[0] * SLayInputData.SteelOd / 2);
                SLayInputData.MaxMoment[0] = SLayInputData.MaxCurvature[0] * SLayInputData.Emod *
                                             Calculator.Inertia(SLayInputData.SteelOd, SLayInputData.SteelTh);

                // Local buckling along stinger
                var fenvarioModel = new FENVARIOModel();

                // The stinger strain must be set on the model before the load-combination call
                // reads it.
                fenvarioModel.FENVARIO_SetInputStinger(SLayInputData.MaxStrain[0]);

                fenvarioModel.FENVARIOLoadCombDCC(ref SLayInputData.URatio[0],
                    ref SLayInputData.ThRequired[0],
                    "a", ref warngMsg, 0);

                //Tension
                double tResult = fPipeBuoyWeight * fDistanceToTouchdown / (1 - Math.Cos(SLayInputData.LayAngle));

                //Buoyancy force
                double buoyancyResult = fPipeBuoyWeight * SLayInputData.StingerRadius * (Math.Cos(SLayInputData.Inclination)
                                             - Math.Cos(SLayInputData.LayAngle));

                // Top tension adds the stinger term to the catenary tension; weight 1000, drop 100
                // and lay angle 60° give a catenary part of 1000 × 100 / (1 − 0.5) = 200000.
                SLayInputData.Tension = tResult + buoyancyResult;
                SLayInputData.HorizontalTension = tResult * Math.Cos(SLayInputData.LayAngle);
                // Catenary parameter is horizontal tension over unit weight: 200000 × 0.5 / 1000 =
                // 100.
                double fHorizontalCatenaryParameter = (tResult * Math.Cos(SLayInputData.LayAngle) / fPipeBuoyWeight);

                //Touchdown distance 
                SLayInputData.TouchdownDistance = (fHorizontalCatenaryParameter *
                                                   Calculator.InvCos_H((fDistanceToTouchdown + fHorizontalCatenaryParameter) /
                                                       fHorizontalCatenaryParameter));
                SLayInputData.SpanLength = fHorizontalCatenaryParameter *
                                           Calculator.Sin_H(SLayInputData.TouchdownDistance / fHorizontalCatenaryParameter);


                // Maximum curvature and moment at TDP
                if (fHorizontalCatenaryParameter > 0)
                {
                    // Set only for a positive parameter; otherwise the static array keeps the
                    // value from an earlier run.
                    SLayInputData.MaxCurvature[1] = 1 / fHorizontalCatenaryParameter;
                }

                // This holds curvature times EI, the moment at the TDP, although it is stored in
                // MaxStrain. The sagbend check below takes it as its moment, and the screen and the
                // report show it as the moment.
                SLayInputData.MaxStrain[1] = SLayInputData.MaxCurvature[1] * SLayInputData.Emod *
                                             Calculator.Inertia(SLayInputData.SteelOd, SLayInputData.SteelTh);


                // Minimum lay radius
                SLayInputData.MinLayRadius = fHorizontalCatenaryParameter / SLayInputData.LateralCoeffFric;


                // Local buckling from touchdown point to sagbend
                fenvarioModel.FENVARIO_SetInputLCC(SLayInputData.MaxStrain[1],
                SLayInputData.HorizontalTension, SLayInputData.Depth, 0, 0,
                SLayInputData.IntDens, 1, "low", "operation", false, false);

                // The second check reuses the same model instance, with the TDP moment, horizontal
                // tension, depth and content density set just above.
                fenvarioModel.FENVARIOLoadCombLCC(ref SLayInputData.URatio[1], ref SLayInputData.ThRequired[1], "a", ref warngMsg, 0);
            }

            catch (Exception)
            {
                return "Error in S-lay calculations. Check input.";
            }

            return "";
        }

        /// <summary>
        /// errorMessage takes the result of the weights call, and reading continues whatever it
        /// holds.
        /// </summary>
        public static void SLay_ReadInput(ref string errorMessage)
        {
            // Code mapping
            FENVARIOModel.FENVARIO_ReadInput();
            // Pipe weights and diameters
            errorMessage = Calculator.GetWeightsAndDiameters(ref SLayInputData.PipeSubmWeight, ref SLayInputData.PipeDryWeight,
                ref SLayInputData.PipeOd, ref SLayInputData.PipeId);

            // Content density
            SLayInputData.IntDens = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
            Data.ResultsData.SLayReportData.IntMassDens = SLayInputData.IntDens;
            // Content weight per length, density × Area(inner diameter, half of it) × 9.81, is
            // added to both submerged and dry weight.
            SLayInputData.PipeSubmWeight += (SLayInputData.IntDens * Calculator.Area(SLayInputData.PipeId, SLayInputData.PipeId / 2) * 9.81);
            SLayInputData.PipeDryWeight += (SLayInputData.IntDens * Calculator.Area(SLayInputData.PipeId, SLayInputData.PipeId / 2) * 9.81);
            SLayInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            SLayInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0) * 0.001;
            SLayInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0) * 0.001;

            //Diameters
            if (SLayInputData.SteelDChk.ToLower().Equals("od"))
            {
                SLayInputData.SteelOd = SLayInputData.SteelD;
                SLayInputData.SteelId = SLayInputData.SteelOd - (2 * SLayInputData.SteelTh);
            }
            else
            {
                SLayInputData.SteelOd = SLayInputData.SteelD + (2 * SLayInputData.SteelTh);
                SLayInputData.SteelId = SLayInputData.SteelD;
            }
            // Modulus from the profile is scaled by 1E9.
            SLayInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0) * 1E9;
            SLayInputData.LateralCoeffFric = ProfileDataOperations.GetDoubleValue("LateralCoeffFriction", Data.ProfileIndex, 0);
            Data.ResultsData.SLayReportData.LateralFriction = SLayInputData.LateralCoeffFric;
            SLayInputData.StingerRadius = ProfileDataOperations.GetDoubleValue("StingerRadius", Data.ProfileIndex, 0);
            Data.ResultsData.SLayReportData.StingerRadius = SLayInputData.StingerRadius;
            // Angles are read in degrees and held in radians; the report divides by the same
            // factor to show degrees again.
            SLayInputData.LayAngle = ProfileDataOperations.GetDoubleValue("SLayAngle", Data.ProfileIndex, 0) * (3.141593 / 180);
            Data.ResultsData.SLayReportData.LayAngle = SLayInputData.LayAngle / ((3.141593 / 180));
            SLayInputData.Inclination = ProfileDataOperations.GetDoubleValue("SLaySlightInclination", Data.ProfileIndex, 0) * (3.141593 / 180);
            Data.ResultsData.SLayReportData.Inclination = SLayInputData.Inclination / ((3.141593 / 180));
            SLayInputData.StingerHeight = ProfileDataOperations.GetDoubleValue("SLayStingerHeight", Data.ProfileIndex, 0);
            Data.ResultsData.SLayReportData.Height = SLayInputData.StingerHeight;
            SLayInputData.Depth = ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0);
            SLayInputData.ExtWaterDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0);
        }
    }
}

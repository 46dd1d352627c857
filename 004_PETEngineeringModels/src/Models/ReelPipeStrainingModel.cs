/*
 * Works out the strain and ovality of a pipe bent onto a reel and traces its stress-strain history
 * through strains set by the reel, MinDiameterBetween and aligner diameters.
 * ReelPipeStraining_ReadInput loads the static ReelPipeStrainingInputData fields and report
 * values. Calculate sets StrainOnReel and Ovality and passes the strain to FENVARIOModel, which
 * fills URatio and ThRequired. It then walks the strain targets with a bilinear elastic/hardening
 * model, whose elastic range after each step becomes twice the largest stress reached. Per-step
 * results go to the report.
 */
using System;
using PET.Model.DataStructure;
using PET.EngineeringModels.Calculations;
namespace PET.EngineeringModels.Models
{
    public static class ReelPipeStrainingInputData
    {
        public static Double SteelTh;
        public static String SteelDChk;
        public static Double SteelD;
        public static Double SteelId;
        public static Double SteelOd;
        public static Double Emod;

        public static Double Dens;
        public static Double PipeDryWeight;
        public static Double PipeOd;
        public static Double PipeId;
        public static Double PipeSubmWeight;

        public static Double SMYS;
        public static Double SMTS;
        public static Double HardFact;
        
        public static Double ReelDiameter;        
        public static Double AlignerDiameter;
        public static Double MinDiameterBetween;
        public static Double ConcrTh;

        /// <summary>
        /// Target strains and stresses sit at fixed indices. Calculate reads even indices 2 to 10
        /// as the targets of its five steps and writes index 8 itself.
        /// </summary>
        public static Double[] Strain = new Double[13];
        public static Double[] Stress = new Double[13];

        public static Double StrainOnReel;
        public static Double Ovality;
        public static Double BackTension;
        public static Double URatio;
        public static Double ThRequired;
        public static Double AccPlasticStrain;
    }
    
    public class ReelPipeStrainingModel
    {
        public String Calculate(ref String warngMsg)
        {
            // These are working arrays indexed by half-step: slot j-1 holds the elastic part of
            // step j and slot j its hardening part. TrueStrain and SumStrese hold stress
            // increments and their running sum, computed as strain times Emod or Hp.
            Double[] EngAcc = new Double[11];
            Double[] SumStrese = new Double[11];
            Double[] SumEngStrese = new Double[11];
            Double[] EngPlasticStrain = new Double[11];
            Double[] TrueStrain = new Double[11];
            Double[] ElasticStrain = new Double[11];
            Double[] TrueElasticStrain = new Double[11];
            Double[] TruePlasticStrain = new Double[11];
            Double[] AbsStrain = new Double[11];

            try
            {
                // The strain is steel OD over reel diameter plus overall OD, e.g. 0.3239 / (16 +
                // 0.4) ≈ 0.01975.
                ReelPipeStrainingInputData.StrainOnReel = ReelPipeStrainingInputData.SteelOd / (ReelPipeStrainingInputData.ReelDiameter + ReelPipeStrainingInputData.PipeOd);

                // Ovality is set only for a positive wall thickness; otherwise the field keeps its
                // earlier value. With OD 0.3239, wall 0.0206 and the strain above, D/t ≈ 15.72, so
                // 0.03 · 1.131 · (2 · 0.01975 · 15.72)² ≈ 0.0131.
                if (ReelPipeStrainingInputData.SteelTh > 0)
                {
                    ReelPipeStrainingInputData.Ovality = 0.03 * (1 + (ReelPipeStrainingInputData.SteelOd / 120 / ReelPipeStrainingInputData.SteelTh)) * Math.Pow((2 * ReelPipeStrainingInputData.StrainOnReel * ReelPipeStrainingInputData.SteelOd / ReelPipeStrainingInputData.SteelTh), 2);
                }

                ReelPipeStrainingInputData.BackTension = 0;

                FENVARIOModel FENVARIOModel = new FENVARIOModel();
                FENVARIOModel.FENVARIO_SetInputReel(ReelPipeStrainingInputData.StrainOnReel);
                // URatio and ThRequired come back through ref, and the code version comes from the
                // stored combo-box settings.
                FENVARIOModel.FENVARIOLoadCombDCC(ref ReelPipeStrainingInputData.URatio, ref  ReelPipeStrainingInputData.ThRequired, "a", ref warngMsg, Data.StoredData.ComboBoxSettings.Codeversion);

                //Elastic predicted strain curve

                Double Smax = 0;
                // Hp is the slope of a line through SMYS at strain 0.005 and SMTS at 0.2, since
                // 0.005 + 0.195 = 0.2. E0 is where that line meets Emod·strain. With SMYS 450e6,
                // SMTS 535e6 and Emod 207e9, Hp ≈ 435.9e6, E0 ≈ 0.002168 and Se0 ≈ 448.8e6.
                Double Hp = (ReelPipeStrainingInputData.SMTS - ReelPipeStrainingInputData.SMYS) / 0.195;
                Double E0 = (ReelPipeStrainingInputData.SMYS - Hp * 0.005) / (ReelPipeStrainingInputData.Emod - Hp);
                Double Se0 = E0 * ReelPipeStrainingInputData.Emod;
                ReelPipeStrainingInputData.Strain[0] = 0;
                ReelPipeStrainingInputData.Stress[0] = 0;
                ReelPipeStrainingInputData.Strain[1] = E0;
                ReelPipeStrainingInputData.Stress[1] = Se0;
                ReelPipeStrainingInputData.Strain[2] = ReelPipeStrainingInputData.StrainOnReel;
                ReelPipeStrainingInputData.Strain[4] = ReelPipeStrainingInputData.SteelOd / (ReelPipeStrainingInputData.MinDiameterBetween + ReelPipeStrainingInputData.PipeOd);
                ReelPipeStrainingInputData.Strain[6] = ReelPipeStrainingInputData.SteelOd / (ReelPipeStrainingInputData.AlignerDiameter + ReelPipeStrainingInputData.PipeOd);
                ReelPipeStrainingInputData.Strain[9] = 0;

                // aux takes the values +1, -1, +1, -1, +1 over the five steps, so Se0 gets the
                // opposite sign to the step just taken.
                Double aux = -1;

                for (Int32 j = 2; j < 11; j = j + 2)
                {
                    aux *= -1;
                    // This is the strain change for the step. If its elastic stress stays below
                    // |Se0|, the whole step is elastic and the even slot gets no increment.
                    Double TempStrain = ReelPipeStrainingInputData.Strain[j] - ReelPipeStrainingInputData.Strain[j - 2];
                    if (Math.Abs(TempStrain * ReelPipeStrainingInputData.Emod) < Math.Abs(Se0))
                    {
                        TrueStrain[j - 1] = TempStrain * ReelPipeStrainingInputData.Emod;
                        SumStrese[j - 1] = SumStrese[j - 2] + TrueStrain[j - 1];
                        EngAcc[j - 1] = TempStrain;
                        SumEngStrese[j - 1] = SumEngStrese[j - 2] + EngAcc[j - 1];
                        TrueElasticStrain[j - 1] = TrueStrain[j - 1] / ReelPipeStrainingInputData.Emod;
                        ElasticStrain[j - 1] = ElasticStrain[j - 2] + TrueElasticStrain[j - 1];
                        TrueStrain[j] = 0;
                        SumStrese[j] = SumStrese[j - 1] + TrueStrain[j];
                        EngAcc[j] = 0;
                        SumEngStrese[j] = SumEngStrese[j - 1] + EngAcc[j];
                        TrueElasticStrain[j] = TrueStrain[j] / ReelPipeStrainingInputData.Emod;
                        ElasticStrain[j] = ElasticStrain[j - 1] + TrueElasticStrain[j];
                        TruePlasticStrain[j] = EngAcc[j] - TrueElasticStrain[j];
                        EngPlasticStrain[j] = EngPlasticStrain[j - 1] + TruePlasticStrain[j];
                        AbsStrain[j] = AbsStrain[j - 2] + Math.Abs(EngAcc[j] - TrueElasticStrain[j]);
                    }
                    else
                    {
                        // In a yielding step, E0 of strain is elastic at slot j-1 and the rest
                        // (TempStrain - E0) follows slope Hp at slot j. In the example the first
                        // step gives 0.002168 elastic and 0.01758 at Hp, adding about 7.66e6 for
                        // SumStrese[2] ≈ 456.5e6.
                        TrueStrain[j - 1] = E0 * ReelPipeStrainingInputData.Emod;
                        SumStrese[j - 1] = SumStrese[j - 2] + TrueStrain[j - 1];
                        EngAcc[j - 1] = E0;
                        SumEngStrese[j - 1] = SumEngStrese[j - 2] + EngAcc[j - 1];
                        TrueElasticStrain[j - 1] = TrueStrain[j - 1] / ReelPipeStrainingInputData.Emod;
                        ElasticStrain[j - 1] = ElasticStrain[j - 2] + TrueElasticStrain[j - 1];
                        EngAcc[j] = TempStrain - EngAcc[j - 1];
                        SumEngStrese[j] = SumEngStrese[j - 1] + EngAcc[j];
                        TrueStrain[j] = EngAcc[j] * Hp;
                        SumStrese[j] = SumStrese[j - 1] + TrueStrain[j];
                        TrueElasticStrain[j] = TrueStrain[j] / ReelPipeStrainingInputData.Emod;
                        ElasticStrain[j] = ElasticStrain[j - 1] + TrueElasticStrain[j];
                        TruePlasticStrain[j] = EngAcc[j] - TrueElasticStrain[j];
                        EngPlasticStrain[j] = EngPlasticStrain[j - 1] + TruePlasticStrain[j];
                        // AbsStrain adds the magnitude of the plastic part, so opposite reversals
                        // add up rather than cancel. In the elastic branch it stays level.
                        AbsStrain[j] = AbsStrain[j - 2] + Math.Abs(EngAcc[j] - TrueElasticStrain[j]);
                    }

                    if (Math.Abs(SumStrese[j]) > Smax)
                    {
                        Smax = Math.Abs(SumStrese[j]);
                    }

                    // The next elastic range is twice the largest stress magnitude reached so far,
                    // signed by aux. After the first example step, Se0 ≈ -913e6 and E0 ≈ -0.00441.
                    Se0 = aux * -2 * Smax;
                    E0 = Se0 / ReelPipeStrainingInputData.Emod;

                    // This is overwritten each step, so it ends with the total after the last
                    // step.
                    ReelPipeStrainingInputData.AccPlasticStrain = AbsStrain[j];

                    if (j == 6)
                    {
                        // Strain[8], the next target, is where a line of slope Hp meets the line
                        // Emod·strain through the origin. That slope-Hp line passes through the
                        // point reached by an elastic change of Se0 from step 6's state.
                        ReelPipeStrainingInputData.Strain[j + 2] = (SumStrese[j] + Se0 - Hp * (SumEngStrese[j] + E0)) / (ReelPipeStrainingInputData.Emod - Hp);
                        ReelPipeStrainingInputData.Stress[j + 2] = ReelPipeStrainingInputData.Strain[j + 1] * ReelPipeStrainingInputData.Emod;
                    }
                }

                for (Int32 j = 2; j < 11; j = j + 2)
                {
                    // j / 2 maps steps 2 to 10 to report columns 1 to 5. Rows 1 to 3 receive the
                    // elastic, accumulated plastic and summed strain.
                    Data.ResultsData.ReelStrainingReportData.Strain[1][j / 2] = ElasticStrain[j];
                    Data.ResultsData.ReelStrainingReportData.Strain[2][j / 2] = AbsStrain[j];
                    Data.ResultsData.ReelStrainingReportData.Strain[3][j / 2] = SumEngStrese[j];
                    Data.ResultsData.ReelStrainingReportData.Stress[j / 2] = SumStrese[j];
                }
            }
            catch (Exception)
            {
                return "Error in reel pipe straining calculations. Check input.";
            }

            return "";
        }

        public static void ReelPipeStraining_ReadInput(ref String errorMessage)
        {
            FENVARIOModel.FENVARIO_ReadInput();
            // This uses +=, so any earlier text in errorMessage is kept.
            errorMessage += Calculator.GetWeightsAndDiameters(ref ReelPipeStrainingInputData.PipeSubmWeight, ref ReelPipeStrainingInputData.PipeDryWeight, ref ReelPipeStrainingInputData.PipeOd, ref ReelPipeStrainingInputData.PipeId);
            Data.ResultsData.ReelStrainingReportData.OverallDiameter = ReelPipeStrainingInputData.PipeOd * 1000;

            ReelPipeStrainingInputData.Dens = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
            // The content weight (Dens times Calculator.Area for the inner diameter, times 9.81)
            // is added to the dry weight only.
            ReelPipeStrainingInputData.PipeDryWeight += (ReelPipeStrainingInputData.Dens * Calculator.Area(ReelPipeStrainingInputData.PipeId, ReelPipeStrainingInputData.PipeId / 2) * 9.81);

            ReelPipeStrainingInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            ReelPipeStrainingInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0) * 0.001;
            ReelPipeStrainingInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0) * 0.001;

            // The comparison ignores case. "od" takes Diameter as the outer diameter; anything
            // else takes it as the inner one.
            if (ReelPipeStrainingInputData.SteelDChk.ToLower().Equals("od"))
            {
                ReelPipeStrainingInputData.SteelOd = ReelPipeStrainingInputData.SteelD;
                ReelPipeStrainingInputData.SteelId = ReelPipeStrainingInputData.SteelOd - 2 * ReelPipeStrainingInputData.SteelTh;
            }
            else
            {
                ReelPipeStrainingInputData.SteelOd = ReelPipeStrainingInputData.SteelD + 2 * ReelPipeStrainingInputData.SteelTh;
                ReelPipeStrainingInputData.SteelId = ReelPipeStrainingInputData.SteelD;
            }

            // Strengths are scaled by 1E6 and Emod by 1E9 for Calculate, and the report gets the
            // unscaled values back.
            ReelPipeStrainingInputData.SMYS = ProfileDataOperations.GetDoubleValue("SMYS", Data.ProfileIndex, 0) * 1E6;
            Data.ResultsData.ReelStrainingReportData.SMYS = ReelPipeStrainingInputData.SMYS * 1E-6;
            ReelPipeStrainingInputData.SMTS = ProfileDataOperations.GetDoubleValue("SMTS", Data.ProfileIndex, 0) * 1E6;
            Data.ResultsData.ReelStrainingReportData.SMTS = ReelPipeStrainingInputData.SMTS * 1E-6;
            ReelPipeStrainingInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0) * 1E9;
            Data.ResultsData.ReelStrainingReportData.Emod = ReelPipeStrainingInputData.Emod * 1E-9;
            ReelPipeStrainingInputData.HardFact = ProfileDataOperations.GetDoubleValue("HardFact", Data.ProfileIndex, 0);
            Data.ResultsData.ReelStrainingReportData.HardFact = ReelPipeStrainingInputData.HardFact;
            ReelPipeStrainingInputData.ReelDiameter = ProfileDataOperations.GetDoubleValue("ReelDiameter", Data.ProfileIndex, 0);
            Data.ResultsData.ReelStrainingReportData.ReelDiameter = ReelPipeStrainingInputData.ReelDiameter;
            ReelPipeStrainingInputData.AlignerDiameter = ProfileDataOperations.GetDoubleValue("AlignerDiameter", Data.ProfileIndex, 0);
            Data.ResultsData.ReelStrainingReportData.AlignerDiameter = ReelPipeStrainingInputData.AlignerDiameter;
            ReelPipeStrainingInputData.MinDiameterBetween = ProfileDataOperations.GetDoubleValue("MinDiameterBetween", Data.ProfileIndex, 0);
            Data.ResultsData.ReelStrainingReportData.MinDiameterBetween = ReelPipeStrainingInputData.MinDiameterBetween;
            ReelPipeStrainingInputData.ConcrTh = ProfileDataOperations.GetDoubleValue("ThickConcrete", Data.ProfileIndex, 0) * 0.001;
        }
    }
}

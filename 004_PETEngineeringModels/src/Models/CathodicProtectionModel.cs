/*
 * Sizes bracelet anodes for one pipeline section and fills the shared report data. Loader methods
 * read profile values into the static CathodicProtectionInputData fields: section, pipe
 * dimensions, line-pipe and field-joint coatings, and anode properties. Along the way they turn
 * percentages into fractions and set fixed values. GetInputData runs the loaders in a set order,
 * because GetAnodeProperties reads the diameter and burial flag that earlier loaders store, and it
 * reports whether the required fields are present. CPMain runs DoCPDesign only on complete input;
 * DoCPDesign turns coated areas, current density and coating breakdown into anode counts and
 * spacing in nAnodes. Calculate separately stores bracelet mass, capped breakdown factors and
 * coating lengths.
 */
using System;
using PET.Model.Common;
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
    public class CathodicProtectionModel
    {
        /// <summary>
        /// Returns an empty string on success, or a fixed error text when any step throws; warngMsg
        /// is not written. It reads the shared input data, so the loaders must have run first.
        /// </summary>
        public string Calculate(ref string warngMsg)
        {
            try
            {
                // Anode dimensions are held in millimetres and are divided by 1000 before the
                // volume call; the insert volume is passed as it is.
                double volume = PET.EngineeringModels.Calculations.Calculator.GetInitialNetAnodeVolume(
                    CathodicProtectionInputData.vAnodeInnerDiaMM / 1000,
                    CathodicProtectionInputData.vAnodeThicknessMM / 1000,
                    CathodicProtectionInputData.vAnodeLengthMM / 1000,
                    CathodicProtectionInputData.vAirGapMM / 1000,
                    CathodicProtectionInputData.vInserVolume);

                // Gross mass is net anode volume times material density, with 0 used when the
                // density is null, plus the insert volume times 7850; the default insert volume of
                // 0.001 adds 7.85 to the total.
                CathodicProtectionInputData.dAnodeGrossMass =
                    (volume * CathodicProtectionInputData.vAnodeMaterialDensityKgM3 ??
                     0) + CathodicProtectionInputData.vInserVolume * 7850;
                Data.ResultsData.CathProtReportData.BraceletMass = CathodicProtectionInputData.dAnodeGrossMass;

                // Mean line-pipe breakdown is a + b·life/2; the profile defaults a = 0.0003 and b
                // = 0.00001 with a 30-year life give 0.0003 + 0.00015 = 0.00045.
                CathodicProtectionInputData.dCoatingBreakDown_LP_average = CathodicProtectionInputData.vLCTConst_a +
                                                                           CathodicProtectionInputData.vLCTConst_b *
                                                                           CathodicProtectionInputData.vDesignLife / 2;
                // Breakdown is a fraction of coated area, so it is capped at 1; DoCPDesign works
                // out its own breakdowns from the same constants and does not read these capped
                // fields.
                if (CathodicProtectionInputData.dCoatingBreakDown_LP_average > 1)
                {
                    CathodicProtectionInputData.dCoatingBreakDown_LP_average = 1;
                }

                // Final value uses the full life: 0.0003 + 0.0003 = 0.0006 with the same defaults.
                CathodicProtectionInputData.dCoatingBreakDown_LP_final = CathodicProtectionInputData.vLCTConst_a +
                                                                         CathodicProtectionInputData.vLCTConst_b *
                                                                         CathodicProtectionInputData.vDesignLife;
                if (CathodicProtectionInputData.dCoatingBreakDown_LP_final > 1)
                {
                    CathodicProtectionInputData.dCoatingBreakDown_LP_final = 1;
                }

                // Field-joint factors follow the same pattern with their own constants; the
                // defaults a = 0.003 and b = 0.0001 with 30 years give 0.0045 mean and 0.006
                // final.
                CathodicProtectionInputData.dCoatingBreakDown_FJ_average = CathodicProtectionInputData.vFJCConst_a +
                                                                           CathodicProtectionInputData.vFJCConst_b *
                                                                           CathodicProtectionInputData.vDesignLife / 2;
                if (CathodicProtectionInputData.dCoatingBreakDown_FJ_average > 1)
                {
                    CathodicProtectionInputData.dCoatingBreakDown_FJ_average = 1;
                }

                CathodicProtectionInputData.dCoatingBreakDown_FJ_final = CathodicProtectionInputData.vFJCConst_a +
                                                                         CathodicProtectionInputData.vFJCConst_b *
                                                                         CathodicProtectionInputData.vDesignLife;
                if (CathodicProtectionInputData.dCoatingBreakDown_FJ_final > 1)
                {
                    CathodicProtectionInputData.dCoatingBreakDown_FJ_final = 1;
                }

                // Reloads KP, design life and burial values from the profile, so the section
                // length below uses the current profile data.
                GetSectionData();
                // KP difference times 1000: KpStart 10 and KPEnd 12 give 2000. Unlike DoCPDesign,
                // no absolute value or scale is applied here, so a reversed KP pair gives a
                // negative length.
                CathodicProtectionInputData.dSectionLength =
                    ((CathodicProtectionInputData.vKp2 - CathodicProtectionInputData.vKp1) * (double)1000 );

                // Fraction of each joint covered by line-pipe coating, with a cutback at both
                // ends: joint 12 and cutback 0.3 give (12 − 0.6)/12 = 0.95. Both lengths default
                // to 0, and 0/0 in double arithmetic gives NaN rather than an exception, so the
                // catch does not fire.
                double fPipeCoatingRatio = (CathodicProtectionInputData.vPipeJointLength - (2*CathodicProtectionInputData.vFieldJointCutBackLength))/(CathodicProtectionInputData.vPipeJointLength);

                CathodicProtectionInputData.dLength_LP = fPipeCoatingRatio;
                // With a 2000 section and ratio 0.95, the report gets 1900 of line-pipe coating
                // and 100 of field-joint coating.
                Data.ResultsData.CathProtReportData.CoatingLength_LP = CathodicProtectionInputData.dLength_LP * CathodicProtectionInputData.dSectionLength;

                CathodicProtectionInputData.dLength_FJ = 1-fPipeCoatingRatio;
                Data.ResultsData.CathProtReportData.CoatingLength_FJ = CathodicProtectionInputData.dLength_FJ * CathodicProtectionInputData.dSectionLength;
            }
            catch (Exception)
            {
                return "Error in CathProt calculations. Check input.";
            }
            return "";
        }

        //calls the other method in the class - MODEL
        public void CPMain(int iSection, int iOption)
        {
            // GetInputData loads all shared fields as a side effect, so DoCPDesign sees freshly
            // loaded values; incomplete input ends the run with nAnodes untouched.
            bool bInputDataIsComplete = GetInputData();
            if (bInputDataIsComplete)
                DoCPDesign(iSection, iOption);
        }

        /// <summary>
        /// Computes three anode figures for one section and writes them to rows 1 to 3 of nAnodes
        /// in column iSection; with a positive iOption it also adds them to column 0. It returns
        /// without writing when the closed-circuit potential lookup reports failure.
        /// </summary>
        public void DoCPDesign(int iSection, int iOption)
        {
            double vLinepipeKnownAa, vLinepipeUnknownAa, vTotalLinepipeArea,
                dscr, vActLinepipeAnodeMass,
                vActAnodeQuantities, vActAnodeSpacing;

            double vLinepipeAnodeMass = 0,
                dNumberofAnodes = 0,
                dSpacing = 0;


            double fPipelineDiameter = CathodicProtectionInputData.vDiameter / 1000;//in metres
            // The absolute difference makes either KP order work; the result is scaled by
            // vSectionLengthScale, which GetSectionData sets to 1.
            double fSectionLength =  Math.Abs(CathodicProtectionInputData.vKp1 - CathodicProtectionInputData.vKp2) * 1000 * CathodicProtectionInputData.vSectionLengthScale;
            // Fraction of length under field-joint coating, with two cutbacks per joint: 0.3 / 12
            // × 2 = 0.05, the complement of the ratio Calculate uses.
            double fFieldJointRatio = CathodicProtectionInputData.vFieldJointCutBackLength / CathodicProtectionInputData.vPipeJointLength * 2;
            double fPipelineArea = PET.EngineeringModels.Calculations.Calculator.PipeSurfaceArea(fPipelineDiameter, fSectionLength);

            // Surface area is split into line-pipe and field-joint shares; a ratio of 0.05 gives
            // 95% and 5%.
            double fPipelineCoatingArea = (1 - fFieldJointRatio) * fPipelineArea;
            double fFieldJointCoatingArea = fFieldJointRatio * fPipelineArea;

            // Current density depends on burial and fluid temperature, and is stored in the shared
            // data as well as used below.
            double vCurrentDensitiy = PET.EngineeringModels.Calculations.Calculator.GetDesignCurrentDensitiyRPF103(
                CathodicProtectionInputData.bBuried,
                CathodicProtectionInputData.vInternalFluidTemp);
            CathodicProtectionInputData.dCurrentDensitiy = vCurrentDensitiy;
            // Mean breakdown a + 0.5·b·life is not capped at 1 here; times coated area and current
            // density it gives the mean demand of each coating type.
            double fLinePipeCoatingBreakdown = CathodicProtectionInputData.vLCTConst_a + 0.5 * CathodicProtectionInputData.vLCTConst_b * CathodicProtectionInputData.vDesignLife;
            vLinepipeKnownAa = (fPipelineCoatingArea * fLinePipeCoatingBreakdown * vCurrentDensitiy);

 
            double fFieldJointBreakdown = CathodicProtectionInputData.vFJCConst_a + 0.5 * CathodicProtectionInputData.vFJCConst_b * CathodicProtectionInputData.vDesignLife;
            vLinepipeUnknownAa = (fFieldJointCoatingArea * fFieldJointBreakdown * vCurrentDensitiy);
         
            vTotalLinepipeArea = vLinepipeKnownAa + vLinepipeUnknownAa;

            double vLinepipeKnownB, vLinepipeUnknownB;

            // Same call and arguments as the mean density, so the final demand differs from the
            // mean only through the breakdown factors.
            double vCurrentDensitiyFinal = PET.EngineeringModels.Calculations.Calculator.GetDesignCurrentDensitiyRPF103(
                        CathodicProtectionInputData.bBuried,
                        CathodicProtectionInputData.vInternalFluidTemp);

            double fLinePipeCoatingBreakdownFinal = CathodicProtectionInputData.vLCTConst_a + (CathodicProtectionInputData.vLCTConst_b *CathodicProtectionInputData.vDesignLife);
            vLinepipeKnownB = (fPipelineCoatingArea * fLinePipeCoatingBreakdownFinal * vCurrentDensitiyFinal);

            double fFieldJointBreakdownFinal = CathodicProtectionInputData.vFJCConst_a + (CathodicProtectionInputData.vFJCConst_b * CathodicProtectionInputData.vDesignLife);
            vLinepipeUnknownB = (fFieldJointCoatingArea * fFieldJointBreakdownFinal * vCurrentDensitiyFinal);

            double vTotalLinepipeAreaFinal = vLinepipeKnownB + vLinepipeUnknownB;
        
            // Mean demand × life × 8760 hours per year, divided by utilisation times
            // electrochemical capacity; demand 2, life 30, utilisation 0.8 and capacity 1000 give
            // 2 × 30 × 8760 / 800 = 657.
            dscr = vTotalLinepipeArea * CathodicProtectionInputData.vDesignLife * 8760 /
                   (CathodicProtectionInputData.vAnodeUtilisation * CathodicProtectionInputData.vAnodeElectroChemicalEfficiency);


            double vInitialNetAnodeVolume = PET.EngineeringModels.Calculations.Calculator.GetInitialNetAnodeVolume(
                CathodicProtectionInputData.vAnodeInnerDiaMM / 1000,
                CathodicProtectionInputData.vAnodeThicknessMM / 1000, 
                CathodicProtectionInputData.vAnodeLengthMM / 1000, 
                CathodicProtectionInputData.vAirGapMM / 1000,
                CathodicProtectionInputData.vInserVolume);

            // ?? binds looser than *, so a null density makes the whole product 0.
            double vNetAnodeMass = vInitialNetAnodeVolume * CathodicProtectionInputData.vAnodeMaterialDensityKgM3 ?? 0;

            // Mass left after consumption at the given utilisation; with the fixed 0.8 that is 20%
            // of the net mass, and it sizes the final anode surface.
            double dAnodeMassReq = (1 - CathodicProtectionInputData.vAnodeUtilisation) * vNetAnodeMass;

            double vFinalSurfaceArea = PET.EngineeringModels.Calculations.Calculator.GetFinalSurfaceArea(
                CathodicProtectionInputData.vAnodeLengthMM / 1000,
                CathodicProtectionInputData.vAnodeInnerDiaMM / 1000,
                CathodicProtectionInputData.vAirGapMM / 1000,
                CathodicProtectionInputData.vInserVolume,
                dAnodeMassReq,
                CathodicProtectionInputData.vAnodeMaterialDensityKgM3 ?? 0);

            double rf = 0;

            // rf = 0.315 × resistivity / √area, set only for a positive area, otherwise left at 0;
            // area 4 and the non-buried resistivity 0.3 give 0.315 × 0.3 / 2 = 0.04725.
            if (vFinalSurfaceArea > 0)
            {
                rf = 0.315 * CathodicProtectionInputData.vResitivity / Math.Pow(vFinalSurfaceArea, 0.5);
            }
            bool status = false;
            // status is set through ref and is checked only after the next values are prepared.
            double fAnodePotential = PET.EngineeringModels.Calculations.Calculator.GetClosedCircuitPotensial(
                CathodicProtectionInputData.vAnodeMaterial,
                CathodicProtectionInputData.bBuried,
                CathodicProtectionInputData.vAnodeTemp, ref status);

            // Fixed 0.2 × 10⁻⁶ passed to MaxSpacing, together with the wall thickness converted
            // from millimetres.
            double fRo = 0.2 / Math.Pow(10, 6);
            double fSteelThickness = CathodicProtectionInputData.vSteelThickness / 1000;
            // Combined final breakdown for the spacing check: line-pipe final plus field-joint
            // final weighted by the field-joint ratio.
            double fCouatingBreakdown = fLinePipeCoatingBreakdownFinal +
                                        (fFieldJointRatio * fFieldJointBreakdownFinal);

            // On a failed potential lookup nothing is written to nAnodes, so the previous values
            // for this section remain.
            if (!status) return;

            // Driving voltage: protective potential, fixed at −0.8, minus anode potential.
            double fDeltaV = CathodicProtectionInputData.vProtectivePotential - fAnodePotential;

            // Divides only when rf is above the tolerance; with rf at 0 this value stays 0, and so
            // does dNumberofAnodes.
            if (Math.Abs(rf) > CommonData.Tolerance)
            {
                // Driving voltage over resistance: an anode potential of −1.0 gives 0.2, and 0.2 /
                // 0.04725 ≈ 4.23.
                vLinepipeAnodeMass = (CathodicProtectionInputData.vProtectivePotential -fAnodePotential)/rf;
            }

            // First count is the required mass over the net mass of one anode, rounded up: 657 /
            // 100 = 6.57 becomes 7. The variable is then reused for the second count.
            vActAnodeQuantities = dscr / vNetAnodeMass;
            vActLinepipeAnodeMass = PET.EngineeringModels.Calculations.Calculator.IntRoundUp(vActAnodeQuantities);

            if (Math.Abs(vLinepipeAnodeMass) > CommonData.Tolerance)
            {
                // Second count: final current demand divided by the per-anode value above, rounded
                // up below.
                dNumberofAnodes = vTotalLinepipeAreaFinal / vLinepipeAnodeMass;
            }

            vActAnodeQuantities = PET.EngineeringModels.Calculations.Calculator.IntRoundUp(dNumberofAnodes);

            double vMaxAnodeSpacing = PET.EngineeringModels.Calculations.Calculator.MaxSpacing(
                fPipelineDiameter, fSteelThickness, fRo, fCouatingBreakdown, fDeltaV, vTotalLinepipeAreaFinal,
                vCurrentDensitiy, rf, fSectionLength);

            // Number of spacing intervals is the section length over the maximum spacing, left at
            // 0 when MaxSpacing is not positive; 2000 / 300 = 6.67 rounds up to 7.
            if (vMaxAnodeSpacing > 0)
            {
                dSpacing = fSectionLength / vMaxAnodeSpacing;
            }

            vActAnodeSpacing = PET.EngineeringModels.Calculations.Calculator.IntRoundUp(dSpacing);

            // Row 1 holds the mass-based count, row 2 the current-based count and row 3 the
            // spacing-based count, each rounded to an int.
            CathodicProtectionInputData.nAnodes[1, iSection] = (int)Math.Round(vActLinepipeAnodeMass, 0);
            CathodicProtectionInputData.nAnodes[2, iSection] = (int)Math.Round(vActAnodeQuantities, 0);
            CathodicProtectionInputData.nAnodes[3, iSection] = (int)Math.Round(vActAnodeSpacing, 0);


            //for Option 1 
            if (iOption <= 0) return;

            // Column 0 is a running total across sections and is not reset here, so each call with
            // a positive iOption adds to whatever it already holds.
            CathodicProtectionInputData.nAnodes[1, 0] = CathodicProtectionInputData.nAnodes[1, 0] + (int)Math.Round(vActLinepipeAnodeMass, 0);
            CathodicProtectionInputData.nAnodes[2, 0] = CathodicProtectionInputData.nAnodes[2, 0] + (int)Math.Round(vActAnodeQuantities, 0);
            CathodicProtectionInputData.nAnodes[3, 0] = CathodicProtectionInputData.nAnodes[3, 0] + (int)Math.Round(vActAnodeSpacing, 0);
        }

        //GetInputData - MODEL
        public bool GetInputData()
        {

            // Loads each group of fields and then checks them; the && chain keeps the result false
            // after one missing value. Later groups still load, and the report fields below are
            // written either way.
            GetSectionData(); //Pipeline properties 

            bool bInputDataComplete = !Convert.IsDBNull(CathodicProtectionInputData.vPipelineName);
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vKp1));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vKp2));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vSectionLengthScale));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vDesignLife));

            // Must run before GetAnodeProperties, whose default inner diameter is the vDiameter
            // set here.
            GetDimensionsAndTemp();
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vDiameter));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vSteelThickness));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vInternalFluidTemp));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeTemp));


            GetLinePipeProperties();
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vLinepipeMaterial));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vProtectivePotential));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vPipeJointLength));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vFieldJointCutBackLength));


            GetLinePipeCoating();
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vLinePipeCoatType));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vLCTConst_a));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vLCTConst_b));


            GetFieldJointCoating(); //Field Joint coating properties 
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vFieldJointCoatType));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vFJCConst_a));
            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vFJCConst_b));

            bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeID));
            // Anode properties load only when vAnodeID is present; otherwise the anode fields keep
            // any earlier values.
            if (!Convert.IsDBNull(CathodicProtectionInputData.vAnodeID))
            {
                GetAnodeProperties(); //Anode properties
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeLayout));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeMaterial));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeMaterialDensityKgM3));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeInnerDiaMM));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeThicknessMM));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAnodeLengthMM));
                bInputDataComplete = (bInputDataComplete && !Convert.IsDBNull(CathodicProtectionInputData.vAirGapMM));
            }

            // Report fields are filled whether or not the input is complete.
            Data.ResultsData.CathProtReportData.DesignLife = CathodicProtectionInputData.vDesignLife;
            Data.ResultsData.CathProtReportData.ContentTemperature = CathodicProtectionInputData.vInternalFluidTemp;
            Data.ResultsData.CathProtReportData.Buried = "NO";
            if (CathodicProtectionInputData.bBuried)
                Data.ResultsData.CathProtReportData.Buried = "YES";
            Data.ResultsData.CathProtReportData.AnodeMaterial = CathodicProtectionInputData.vAnodeMaterial;
            Data.ResultsData.CathProtReportData.AnodeLength = CathodicProtectionInputData.vAnodeLengthMM;
            Data.ResultsData.CathProtReportData.AnodeThickness = CathodicProtectionInputData.vAnodeThicknessMM;
            Data.ResultsData.CathProtReportData.AnodeDiameter = CathodicProtectionInputData.vAnodeInnerDiaMM;
            Data.ResultsData.CathProtReportData.AnodeAirGap = CathodicProtectionInputData.vAirGapMM;
            Data.ResultsData.CathProtReportData.AnodeTemperature = CathodicProtectionInputData.vAnodeTemp;
            Data.ResultsData.CathProtReportData.AnodeElectroChemicalCapacity = CathodicProtectionInputData.vAnodeElectroChemicalEfficiency;
            // The loaders store coating constants as fractions, so × 100 shows them as the profile
            // holds them: a default of 0.03 becomes 0.0003 and is reported as 0.03 again.
            Data.ResultsData.CathProtReportData.CoatingBreakdown_LP_a = CathodicProtectionInputData.vLCTConst_a * 100;
            Data.ResultsData.CathProtReportData.CoatingBreakdown_LP_b = CathodicProtectionInputData.vLCTConst_b * 100;
            Data.ResultsData.CathProtReportData.CoatingBreakdown_FJ_a = CathodicProtectionInputData.vFJCConst_a * 100;
            Data.ResultsData.CathProtReportData.CoatingBreakdown_FJ_b = CathodicProtectionInputData.vFJCConst_b * 100;

            return bInputDataComplete;
        }
        
        /// <summary>
        /// Reads anode geometry, material and capacity from the profile with defaults, and sets
        /// fixed layout, utilisation, insert volume and design potential.
        /// </summary>
        public void GetAnodeProperties()
        {
            CathodicProtectionInputData.vAnodeMaterial = ProfileDataOperations.GetStringValue(
                "AnodeMaterial", Data.ProfileIndex, "Aluminium");

            // If no inner diameter is given, it defaults to the pipe outer diameter so the
            // bracelet sits on the pipe.
            CathodicProtectionInputData.vAnodeInnerDiaMM = ProfileDataOperations.GetDoubleValue(
                "AnodeInnerDiameter", Data.ProfileIndex,
                CathodicProtectionInputData.vDiameter);

            CathodicProtectionInputData.vAnodeThicknessMM = ProfileDataOperations.GetDoubleValue(
                "AnodeThickness", Data.ProfileIndex, 70);

            CathodicProtectionInputData.vAnodeLengthMM = ProfileDataOperations.GetDoubleValue(
                "AnodeLength", Data.ProfileIndex, 500);

            CathodicProtectionInputData.vAirGapMM = ProfileDataOperations.GetDoubleValue(
                "AnodeAirgap", Data.ProfileIndex, 20);

            CathodicProtectionInputData.vAnodeElectroChemicalEfficiency = ProfileDataOperations.GetDoubleValue(
                "ElectroChemicalCapacity", Data.ProfileIndex, 1000);

            CathodicProtectionInputData.vAnodeLayout = "Bracelet with sqare ends";
            CathodicProtectionInputData.vAnodeUtilisation = 0.8;
            CathodicProtectionInputData.vInserVolume = 0.001;
            CathodicProtectionInputData.vDesignProtectivePotential = -0.8;
            // Resistivity depends on bBuried, so GetSectionData must have run first; buried gives
            // 1.5, otherwise 0.3.
            CathodicProtectionInputData.vResitivity = CathodicProtectionInputData.bBuried ? 1.5 : 0.3;

            // Density is set only for zinc or aluminium, matched case-insensitively; any other
            // material name leaves the previous density in place.
            if (!Convert.IsDBNull(CathodicProtectionInputData.vAnodeMaterial))
            {
                if (CathodicProtectionInputData.vAnodeMaterial.ToUpper().Equals("ZINC"))
                    CathodicProtectionInputData.vAnodeMaterialDensityKgM3 = 7100;

                if (CathodicProtectionInputData.vAnodeMaterial.ToUpper().Equals("ALUMINIUM"))
                    CathodicProtectionInputData.vAnodeMaterialDensityKgM3 = 2750;
            }
            else
                CathodicProtectionInputData.vAnodeMaterialDensityKgM3 = null;
        }

        /// <summary>
        /// Field-joint breakdown constants are read as percentages and scaled by 0.01 to fractions:
        /// the defaults 0.3 and 0.01 become 0.003 and 0.0001.
        /// </summary>
        public void GetFieldJointCoating()
        {
            //Coating FJC
            CathodicProtectionInputData.vFieldJointCoatType = "1A Adhesive Tape";
            CathodicProtectionInputData.vFJCConst_a =
                ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_a", Data.ProfileIndex, 0.3)*0.01;
            CathodicProtectionInputData.vFJCConst_b =
                ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_b", Data.ProfileIndex, 0.01)*0.01;
        }

        
        
        /// <summary>
        /// Same conversion for line pipe: the defaults 0.03 and 0.001 become 0.0003 and 0.00001.
        /// </summary>
        public void GetLinePipeCoating()
        {
            //Line Pipe Coating
            CathodicProtectionInputData.vLinePipeCoatType = "Glass Fibre Reinforced Asphalt Enamel";
            CathodicProtectionInputData.vLCTConst_a =
                ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_a", Data.ProfileIndex, 0.03) * 0.01;
            CathodicProtectionInputData.vLCTConst_b =
                ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_b", Data.ProfileIndex, 0.001) * 0.01;
        }


        public void GetLinePipeProperties()
        {
            CathodicProtectionInputData.vLinepipeMaterial = "CMn";
            CathodicProtectionInputData.vProtectivePotential = -0.8;
            // Joint and cutback lengths both default to 0, which Calculate and DoCPDesign divide
            // by.
            CathodicProtectionInputData.vPipeJointLength = ProfileDataOperations.GetDoubleValue("LengthJoint",
                Data.ProfileIndex,
                0);
            CathodicProtectionInputData.vFieldJointCutBackLength = ProfileDataOperations.GetDoubleValue("LengthCutback",
                Data.ProfileIndex, 0);
        }


        /// <summary>
        /// Works in metres, then stores the outer diameter and wall thickness back in millimetres.
        /// </summary>
        public void GetDimensionsAndTemp()
        {
            double fDiameter;
            string chkOdId =
                ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            double vPipeIdOrOd = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0) * 0.001;
            double vPipeWallThickness =
                ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0) * 0.001;

            // "od" in any case means the profile diameter is outer; anything else, including
            // empty, treats it as inner and adds two walls, so 300 and 15 give 330.
            if (chkOdId.ToLower().Equals("od"))
                fDiameter = vPipeIdOrOd;
            else
                fDiameter = vPipeIdOrOd + (2 * vPipeWallThickness);

            CathodicProtectionInputData.vDiameter = fDiameter * 1000;
            CathodicProtectionInputData.vSteelThickness = vPipeWallThickness * 1000;

            CathodicProtectionInputData.vInternalFluidTemp =
                ProfileDataOperations.GetDoubleValue("ContentTemperature", Data.ProfileIndex, 20);
            CathodicProtectionInputData.vAnodeTemp = ProfileDataOperations.GetDoubleValue("AnodeTemperature",
                Data.ProfileIndex, 20);
        }


        public void GetSectionData()
        {
            CathodicProtectionInputData.vPipelineName = "Section 1";
            CathodicProtectionInputData.vKp1 = ProfileDataOperations.GetDoubleValue("KpStart",
                Data.ProfileIndex, 0);
            // KPEnd defaults to KpStart + 2, so a missing end gives 2000 in the section-length
            // formulas.
            CathodicProtectionInputData.vKp2 = ProfileDataOperations.GetDoubleValue("KPEnd",
                Data.ProfileIndex, CathodicProtectionInputData.vKp1 + 2);
            CathodicProtectionInputData.vSectionLengthScale = 1;
            CathodicProtectionInputData.vDesignLife = ProfileDataOperations.GetDoubleValue("DesignLife",
                Data.ProfileIndex, 30);
            string buried = ProfileDataOperations.GetStringValue("Buried", Data.ProfileIndex, "Yes");
            // Burial is true only when the value is "yes" in any case; the default "Yes" makes it
            // true.
            CathodicProtectionInputData.bBuried = buried.ToLower().Equals("yes");
        }
    }
}

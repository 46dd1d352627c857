/*
 * Estimates how much pipe fits on a reel and how many trips a pipe section needs.
 * ReelPacking_ReadInput fills the static ReelPackingInputData fields from the current profile and
 * writes report values. Calculate then fills the reel layer by layer twice: once limited by stack
 * height against HubSize, and once by the vessel load capacity. It divides the section length by
 * the smaller of the two lengths. Slot 0 of each two-slot array belongs to the height limit, and
 * slot 1 to the load limit.
 */
using System;
using PET.EngineeringModels.Calculations;
using PET.Model.DataStructure;
namespace PET.EngineeringModels.Models
{
    public static class ReelPackingInputData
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

        public static Double ReelDiameter;
        public static Double SectionPipeLength;
        public static Double ReelWidth;
        public static Double HubSize;
        public static Double Loadcapacity;
        public static Double NumberOfTrips;
        public static Int32 NofRoundsH;
        public static Double[] dTOP = new Double[2];
        public static Double[] NofRoundsV = new Double[2];
        public static Double[] PipeLengthOnReel = new Double[2];
    }

    public class ReelPackingModel
    {
        public String Calculate(ref String warngMsg)
        {
            try
            {
                Int32 i;

                // This replaces the PipeOd set by GetWeightsAndDiameters. A zero value makes the
                // division below infinite or NaN, which Convert.ToInt32 rejects with an
                // OverflowException that the catch turns into the error message.
                ReelPackingInputData.PipeOd = Calculator.OverallOuterDiameter();
                // Wraps per layer across the width, truncated; if the reel is narrower than the
                // pipe this is 0 and no length accumulates, so the capacity loop below is not run.
                ReelPackingInputData.NofRoundsH = Convert.ToInt32(Math.Truncate(ReelPackingInputData.ReelWidth / ReelPackingInputData.PipeOd));

                Double Ltot = 0;
                // This is the centre-line diameter of the first layer. Each further layer adds one
                // pipe diameter on each side.
                Double d_av = ReelPackingInputData.ReelDiameter + ReelPackingInputData.PipeOd;

                ReelPackingInputData.dTOP[0] = ReelPackingInputData.PipeOd;
                ReelPackingInputData.NofRoundsV[0] = 0;

                // The loop counts layers until the stack height reaches HubSize. With PipeOd 0.5,
                // HubSize 2.0, ReelDiameter 10 and 10 wraps per layer, three layers fit (dTOP 0.5,
                // 1.0, 1.5). Their lengths are π·10.5·10 + π·11.5·10 + π·12.5·10 ≈ 1083.8.
                while (ReelPackingInputData.dTOP[0] < ReelPackingInputData.HubSize)
                {
                    Ltot += Math.PI * d_av * ReelPackingInputData.NofRoundsH;
                    d_av += 2 * ReelPackingInputData.PipeOd * 1;
                    ReelPackingInputData.NofRoundsV[0] += 1;
                    ReelPackingInputData.dTOP[0] += ReelPackingInputData.PipeOd * 1;
                }

                // dTOP ends one diameter ahead, so this leaves the height of the counted layers,
                // 1.5 in the example. If HubSize is at most PipeOd, no layer fits and the length
                // stays 0.
                ReelPackingInputData.dTOP[0] -= ReelPackingInputData.PipeOd * 1;
                ReelPackingInputData.PipeLengthOnReel[0] = Ltot;

                Ltot = 0;
                d_av = ReelPackingInputData.ReelDiameter + ReelPackingInputData.PipeOd;
                Double Mtot = 0;
                ReelPackingInputData.NofRoundsV[1] = 0;
                ReelPackingInputData.dTOP[1] = ReelPackingInputData.PipeOd;

                // Adds whole layers until the weight reaches capacity. A zero dry weight or zero
                // wraps per layer never meets the limit, so those inputs are rejected first.
                if (ReelPackingInputData.NofRoundsH < 1 || ReelPackingInputData.PipeDryWeight <= 0)
                {
                    return "Error in reel packing calculations. Check input.";
                }
                // Unlike the first pass, this loop does not compare against HubSize, so its layer
                // count can exceed the height limit.
                while (Mtot < ReelPackingInputData.Loadcapacity)
                {
                    Ltot += Math.PI * d_av * ReelPackingInputData.NofRoundsH;
                    d_av += 2 * ReelPackingInputData.PipeOd * 1;
                    Mtot = Ltot * ReelPackingInputData.PipeDryWeight;
                    ReelPackingInputData.NofRoundsV[1] += 1;
                    ReelPackingInputData.dTOP[1] += ReelPackingInputData.PipeOd * 1;
                }
                ReelPackingInputData.dTOP[1] -= ReelPackingInputData.PipeOd * 1;
                // This removes the overshoot of the last layer, so the length ends at Loadcapacity
                // / PipeDryWeight. For example, with 1000 per metre and a capacity of 1.5e6, four
                // layers reach 1507.97 and 7.97 is taken off, leaving 1500. NofRoundsV[1] still
                // counts the partly filled fourth layer.
                Ltot -= (Mtot - ReelPackingInputData.Loadcapacity) / ReelPackingInputData.PipeDryWeight;
                ReelPackingInputData.PipeLengthOnReel[1] = Ltot;

                for (i = 0; i < 2; i++)
                {
                    Data.ResultsData.ReelPackingReportData.NofRoundsH[i] = ReelPackingInputData.NofRoundsH;
                    Data.ResultsData.ReelPackingReportData.NofRoundsV[i] = ReelPackingInputData.NofRoundsV[i];
                    // Lengths go to the report scaled by 0.001, and NofRoundsH is the same for
                    // both cases.
                    Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[i] = ReelPackingInputData.PipeLengthOnReel[i] * 0.001;
                }
                i = 0;
                // Picks the shorter length, which is the one that limits the load.
                if (ReelPackingInputData.PipeLengthOnReel[1] < ReelPackingInputData.PipeLengthOnReel[0])
                {
                    i = 1;
                }
                // The trip count is not rounded: 5000 / 1500 gives 3.33. A zero governing length
                // gives infinity rather than an exception.
                ReelPackingInputData.NumberOfTrips = ReelPackingInputData.SectionPipeLength / ReelPackingInputData.PipeLengthOnReel[i];
            }
            catch (Exception)
            {
                return "Error in reel packing calculations. Check input.";
            }
            return "";
        }

        public static void ReelPacking_ReadInput(ref String errorMessage)
        {
            // The KP difference is multiplied by 1000, so KP 12.5 to 17.5 gives 5000.
            ReelPackingInputData.SectionPipeLength = (ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0) - ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0)) * 1000;
            ReelPackingInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            ReelPackingInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0) * 0.001;
            ReelPackingInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0) * 0.001;

            if (ReelPackingInputData.SteelDChk.ToLower().Equals("od"))
            {
                ReelPackingInputData.SteelOd = ReelPackingInputData.SteelD;
                ReelPackingInputData.SteelId = ReelPackingInputData.SteelOd - 2 * ReelPackingInputData.SteelTh;
            }
            else
            {
                ReelPackingInputData.SteelOd = ReelPackingInputData.SteelD + 2 * ReelPackingInputData.SteelTh;
                ReelPackingInputData.SteelId = ReelPackingInputData.SteelD;
            }

            errorMessage = Calculator.GetWeightsAndDiameters(ref ReelPackingInputData.PipeSubmWeight, ref ReelPackingInputData.PipeDryWeight, ref ReelPackingInputData.PipeOd, ref ReelPackingInputData.PipeId);
            Data.ResultsData.ReelPackingReportData.OverallDiameter = ReelPackingInputData.PipeOd * 1000;
            // This is half the difference between the overall and steel OD, times 1000. For
            // example, 0.40 and 0.32 give 40.
            Data.ResultsData.ReelPackingReportData.CoatingThickness = (0.5 * (ReelPackingInputData.PipeOd - ReelPackingInputData.SteelOd)) * 1000;

            ReelPackingInputData.Dens = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
            Data.ResultsData.ReelPackingReportData.IntMassDens = ReelPackingInputData.Dens;
            // Here only the dry weight gets the content weight, and the load-capacity pass in
            // Calculate divides by it.
            ReelPackingInputData.PipeDryWeight += (ReelPackingInputData.Dens * Calculator.Area(ReelPackingInputData.PipeId, ReelPackingInputData.PipeId / 2) * 9.81);
            Data.ResultsData.ReelPackingReportData.PipeDryWeight = ReelPackingInputData.PipeDryWeight / 9.81;
            ReelPackingInputData.ReelDiameter = ProfileDataOperations.GetDoubleValue("ReelDiameter", Data.ProfileIndex, 0);
            Data.ResultsData.ReelPackingReportData.ReelDiameter = ReelPackingInputData.ReelDiameter;
            ReelPackingInputData.ReelWidth = ProfileDataOperations.GetDoubleValue("ReelWidth", Data.ProfileIndex, 0);
            Data.ResultsData.ReelPackingReportData.ReelWidth = ReelPackingInputData.ReelWidth;
            ReelPackingInputData.HubSize = ProfileDataOperations.GetDoubleValue("HubSize", Data.ProfileIndex, 0);
            Data.ResultsData.ReelPackingReportData.ReelFlangeHeight = ReelPackingInputData.HubSize;
            // The capacity is multiplied by 1000 and by 9.81 so it compares with weights: 2000
            // becomes 19,620,000. The report divides back.
            ReelPackingInputData.Loadcapacity = ProfileDataOperations.GetDoubleValue("ReelingVesselCapacity", Data.ProfileIndex, 0) * 1000 * 9.81;
            Data.ResultsData.ReelPackingReportData.Loadcapacity = ReelPackingInputData.Loadcapacity / 1000 / 9.81;
        }
    }
}

/*
 * Computes volumes and masses per metre, per section and summed over all sections for the layers
 * of a coated pipe: bore content, internal coating, steel, five external coatings, concrete, field
 * coating and extra weights. It then turns them into rounded result arrays and a string table.
 * Calculate walks every profile in Data.StoredData and sets the shared Data.ProfileIndex for each
 * one. WeightAndVolume_ReadInput copies that profile into the static WeightAndVolumeInputData, the
 * input is checked, and WeightAndVolume_Calculate runs with totals switched on. The profile
 * current on entry is then read and calculated again, so per-metre and per-section figures
 * describe it while slots 5 and 6 hold sums over all profiles. All state is static and shared, so
 * ReadInput must always run before WeightAndVolume_Calculate.
 */
using PET.EngineeringModels.Calculations;
using PET.EngineeringModels.Common;
using PET.Model.DataStructure;
using System;
using System.Linq;
using System.Globalization;

namespace PET.EngineeringModels.Models
{
    /// <summary>
    /// Has no fields of its own; everything it reads and writes lives in the static Data and
    /// WeightAndVolumeInputData objects.
    /// </summary>
    public class WeightAndVolumeModel
    {
        #region Public Method

        /// <summary>
        /// result needs at least 36 slots in three groups of twelve (per metre, per section,
        /// total), and resultTotal needs at least 10. It returns "" on success and also when input
        /// checking fails, in which case the text is only in errorMessage. A calculation failure
        /// returns that text and also leaves it in errorMessage.
        /// </summary>
        public string Calculate(string resultType0, string resultType1, ref double[] result, ref double[] resultTotal, ref string errorMessage, ref string warningMessage)
        {
            // Kept so that the loop below, which moves the shared index across every profile, can
            // put it back before the final pass and on every early return.
            var originalIndex = Data.ProfileIndex;
            // Each component array uses slot 1 for volume per metre, 2 for mass per metre, 3 and 4
            // for the same over the section, and 5 and 6 for sums over all sections. startIndex 1
            // reads slots 1, 3 and 5; startIndex 2 reads slots 2, 4 and 6.
            int startIndex = 0;
            // u1 to u3 scale the per-metre, per-section and total groups, and d1 to d3 are their
            // decimal places. An unrecognised label leaves every factor and startIndex at 0, so
            // every result comes out as 0.
            double u1 = 0, u2 = 0, u3 = 0;
            int d1 = 0, d2 = 0, d3 = 0;
            if (resultType0.Equals("Volume [m^3/m]"))
            {
                // Volume: the per-metre values keep 4 decimals and the section and total volumes
                // keep 1, all unscaled.
                startIndex = 1;
                u1 = 1; u2 = 1; u3 = 1;
                d1 = 4; d2 = 1; d3 = 1;
            }
            else if (resultType0.Equals("Mass [kg/m]"))
            {
                startIndex = 2;
                // Mass: per-metre values are unscaled, while section and total values are
                // multiplied by 0.001. For example, 250 per metre over a 1500 m section gives
                // 375000, which is reported as 375.
                u1 = 1; u2 = 0.001; u3 = 0.001;
                d1 = 1; d2 = 1; d3 = 1;
            }
            else if (resultType0.Equals("Dry weight [N/m]"))
            {
                startIndex = 2;
                // Dry weight uses the mass slots times 9.81 (with the same 0.001 for section and
                // total values), so a per-metre mass of 250 becomes 2452.5.
                u1 = 9.81; u2 = 9.81 * 0.001; u3 = 9.81 * 0.001;
                d1 = 1; d2 = 1; d3 = 1;
            }
            double u4 = 0;
            int d4 = 0;
            // u4 and d4 scale and round only the weight totals in resultTotal. An unrecognised
            // label gives u4 = 0, which zeroes those weights but leaves the specific gravity
            // ratios alone because they do not use u4.
            if (resultType1.Equals("N/m"))
            {
                u4 = 1;
                d4 = 2;
            }
            else if (resultType1.Equals("kN/m"))
            {
                u4 = 0.001;
                d4 = 3;
            }
            else if (resultType1.Equals("kgf/m"))
            {
                // The kgf/m weights are rounded to one decimal.
                u4 = 0.1019367991845056;
                d4 = 1;
            }

            // Slots 5 and 6 of every component are built with += during this loop, and this method
            // does not clear them first. Because the input is checked per profile, one invalid
            // profile anywhere stops the whole run.
            for (int i = 0; i < Data.StoredData.Profile.Count; i++)
            {
                Data.ProfileIndex = i;
                // ReadInput reads the profile at Data.ProfileIndex, so the index must be set on
                // the line above before this call.
                WeightAndVolume_ReadInput();
                CommonFunctions.WeightAndVolume_CheckInput(ref errorMessage, ref warningMessage);
                // A validation error ends the run with an empty return value; the message is
                // handed back only through errorMessage, and the profile index goes back to the
                // section on screen.
                if (!errorMessage.Equals(""))
                {
                    Data.ProfileIndex = originalIndex;
                    return "";
                }

                // A calculation failure returns at once as well, with the profile index back on
                // the section on screen and the totals only partly built.
                errorMessage = WeightAndVolume_Calculate(true);
                if (!errorMessage.Equals(""))
                {
                    Data.ProfileIndex = originalIndex;
                    return errorMessage;
                }
            }
            // The last pass re-reads the profile that was current on entry and calculates it
            // without totals. Slots 1 to 4 and PipeVolMass then describe that profile, and its
            // section is not added into slots 5 and 6 a second time.
            Data.ProfileIndex = originalIndex;
            WeightAndVolume_ReadInput();
            errorMessage = WeightAndVolume_Calculate();
            // The index is already restored at this point, so a failure here only needs to hand
            // back the message.
            if(!errorMessage.Equals(""))
            {
                return errorMessage;
            }

            // Group one (result[0..11]) holds per-metre values, read from startIndex+0: slot 1 for
            // volume or slot 2 for mass.
            result[0] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[startIndex + 0] * u1, d1);
            result[1] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[startIndex + 0] * u1, d1);
            result[2] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[1][startIndex + 0] * u1, d1);
            result[3] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[2][startIndex + 0] * u1, d1);
            result[4] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[3][startIndex + 0] * u1, d1);
            result[5] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[4][startIndex + 0] * u1, d1);
            result[6] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[5][startIndex + 0] * u1, d1);
            result[7] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[startIndex + 0] * u1, d1);
            result[8] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[startIndex + 0] * u1, d1);
            // ContentVolMass rows 1 and 2 use the two content densities read in ReadInput; row 0
            // is not reported.
            result[9] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[1][startIndex + 0] * u1, d1);
            result[10] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[2][startIndex + 0] * u1, d1);
            // Additional dry weight has volume slots fixed at 0 by WeightAndVolume_Calculate, so
            // in volume mode result[11], [23] and [35] are not written and keep whatever the
            // caller passed in.
            if (!resultType0.Equals("Volume [m^3/m]"))
            {
                result[11] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[startIndex + 0] * u1, d1);
            }

            // Group two (result[12..23]) holds section values from startIndex+2, which is slot 3
            // for volume or slot 4 for mass.
            result[12] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[startIndex + 2] * u2, d2);
            result[13] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[startIndex + 2] * u2, d2);
            result[14] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[1][startIndex + 2] * u2, d2);
            result[15] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[2][startIndex + 2] * u2, d2);
            result[16] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[3][startIndex + 2] * u2, d2);
            result[17] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[4][startIndex + 2] * u2, d2);
            result[18] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[5][startIndex + 2] * u2, d2);
            result[19] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[startIndex + 2] * u2, d2);
            result[20] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[startIndex + 2] * u2, d2);
            result[21] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[1][startIndex + 2] * u2, d2);
            result[22] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[2][startIndex + 2] * u2, d2);
            if (!resultType0.Equals("Volume [m^3/m]"))
            {
                result[23] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[startIndex + 2] * u2, d2);
            }

            // Group three (result[24..35]) holds the sums over all profiles from startIndex+4,
            // which is slot 5 or slot 6.
            result[24] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[startIndex + 4] * u3, d3);
            result[25] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[startIndex + 4] * u3, d3);
            result[26] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[1][startIndex + 4] * u3, d3);
            result[27] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[2][startIndex + 4] * u3, d3);
            result[28] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[3][startIndex + 4] * u3, d3);
            result[29] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[4][startIndex + 4] * u3, d3);
            result[30] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[5][startIndex + 4] * u3, d3);
            result[31] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[startIndex + 4] * u3, d3);
            result[32] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[startIndex + 4] * u3, d3);
            result[33] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[1][startIndex + 4] * u3, d3);
            result[34] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[2][startIndex + 4] * u3, d3);
            if (!resultType0.Equals("Volume [m^3/m]"))
            {
                result[35] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[startIndex + 4] * u3, d3);
            }

            // PipeVolMass[4] is the dry mass per metre, [2] the submerged mass, and [5] and [6]
            // the submerged mass with each content. Multiplying by 9.81 and u4 gives weights; for
            // example, [4] = 300 with N/m gives 2943.00.
            resultTotal[0] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] * 9.81 * u4, d4);
            resultTotal[1] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] * 9.81 * u4, d4);
            resultTotal[2] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[5] * 9.81 * u4, d4);
            resultTotal[3] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[6] * 9.81 * u4, d4);
            // Specific gravity is dry / (dry − submerged): dry 300 and submerged 100 give 300/200
            // = 1.5. If the two are equal, the double division yields infinity or NaN instead of
            // throwing.
            resultTotal[4] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] / (Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]), 2);
            // With a content, the content-filled submerged mass is added on top of the difference:
            // [5] = 150 with the figures above gives (150+200)/200 = 1.75.
            resultTotal[5] = Math.Round((Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[5] + Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]) / (Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]), 2);
            resultTotal[6] = Math.Round((Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[6] + Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]) / (Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]), 2);
            // PipeD[1] (bore) and PipeD[2] (outer diameter over concrete) are stored in metres and
            // converted back to millimetres with one decimal, so 0.4681 becomes 468.1.
            resultTotal[7] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeD[1] * 1000, 1);
            resultTotal[8] = Math.Round(Data.ResultsData.WeightAndVolumeResultData.PipeD[2] * 1000, 1);

            // The dry minus submerged difference is the same denominator as the ratios above,
            // reported as a weight.
            resultTotal[9] = Math.Round((Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] - Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2]) * 9.81 * u4, d4);

            // Table cells are strings formatted with the invariant culture, so the decimal mark is
            // always a point whatever the machine settings are.
            Data.ResultsData.WeightAndVolumeResultData.ResultData[0][1] = resultType0;
            // Row i gets result[i-1], result[i+11] and result[i+23] in columns 1 to 3. Row 1 takes
            // entries 0, 12 and 24, and row 11 takes 10, 22 and 34, so the additional dry weight
            // entries and resultTotal[7..9] reach the caller only through the arrays.
            for (int i = 1; i < 1 + 11; i++)
            {
                Data.ResultsData.WeightAndVolumeResultData.ResultData[i][1] = result[i - 1].ToString(CultureInfo.InvariantCulture);
                Data.ResultsData.WeightAndVolumeResultData.ResultData[i][2] = result[i + 11].ToString(CultureInfo.InvariantCulture);
                Data.ResultsData.WeightAndVolumeResultData.ResultData[i][3] = result[i + 23].ToString(CultureInfo.InvariantCulture);
            }
            // Row 12 holds the headers. Rows 13 to 16 hold dry, submerged and the two
            // content-filled weights in column 1, with the matching ratio in column 2 for rows 14
            // to 16.
            Data.ResultsData.WeightAndVolumeResultData.ResultData[12][1] = resultType1;
            Data.ResultsData.WeightAndVolumeResultData.ResultData[12][2] = "Specific gravity";
            Data.ResultsData.WeightAndVolumeResultData.ResultData[13][1] = resultTotal[0].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[14][1] = resultTotal[1].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[14][2] = resultTotal[4].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[15][1] = resultTotal[2].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[15][2] = resultTotal[5].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[16][1] = resultTotal[3].ToString(CultureInfo.InvariantCulture);
            Data.ResultsData.WeightAndVolumeResultData.ResultData[16][2] = resultTotal[6].ToString(CultureInfo.InvariantCulture);
            return "";
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Builds the cross-section from the bore outward, reading only WeightAndVolumeInputData,
        /// which ReadInput must fill first. Slots 1 to 4 of each component are overwritten on every
        /// call; slots 5 and 6 are added to only when calculateTotal is true. Any exception inside
        /// becomes one fixed message, whereas a division by zero on doubles produces infinity or
        /// NaN and is not caught.
        /// </summary>
        public static string WeightAndVolume_Calculate(bool calculateTotal=false)
        {
            // den[1] and den[2] hold the volume and mass per metre of water taken up by the
            // concrete; den[0] is never used.
            double[] den = new double[3];
            try
            {
                // Diameter for content
                Data.ResultsData.WeightAndVolumeResultData.PipeD[1] = WeightAndVolumeInputData.SteelOD - 2.0d * (WeightAndVolumeInputData.SteelTh + WeightAndVolumeInputData.CoatIntTh);
                // D tracks the outer diameter of the layer just processed. Here it is the bore,
                // the steel outer diameter minus twice the steel and internal coating thickness,
                // and r = D/2 is passed to Area as the thickness argument.
                double D = Data.ResultsData.WeightAndVolumeResultData.PipeD[1];
                double r = D / 2;

                // Content
                for (int i = 0; i < 3; i++) //ignore index 0 when i==0
                {
                    // content
                    Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][1] = Calculator.Area(D, r);

                    // submerged volume and weight
                    Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][2] = Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][1] * WeightAndVolumeInputData.ContentDens[i];

                    // per pipe volume and weight
                    Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][3] = Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][1] * WeightAndVolumeInputData.SectionPipeLength;
                    // Section values are per-metre values times SectionPipeLength, so 0.17 per
                    // metre over 1500 m gives 255. ReadInput sets ContentDens[0] to 0, so content
                    // row 0 carries volume but no mass.
                    Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][4] = Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][2] * WeightAndVolumeInputData.SectionPipeLength;

                    // total volume and weight
                    if (calculateTotal)
                    {
                        // Sums over profiles build up only during Calculate's loop, where each
                        // profile adds its own section once.
                        Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][5] += Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][1] * WeightAndVolumeInputData.SectionPipeLength;
                        Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][6] += Data.ResultsData.WeightAndVolumeResultData.ContentVolMass[i][2] * WeightAndVolumeInputData.SectionPipeLength;
                    }
                }

                // Internal coating
                D = D + 2.0 * WeightAndVolumeInputData.CoatIntTh;

                // total volume of material
                Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[1] = Calculator.Area(D, WeightAndVolumeInputData.CoatIntTh);

                // submerged volume and weight
                Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[1] * WeightAndVolumeInputData.CoatIntDens;

                // per joint volume and weight
                Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                // For the internal coating, D was first stepped out by twice its thickness; every
                // layer is passed to Area as its own outer diameter together with its thickness.
                Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content and coating
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] = Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[1];
                // These two slots are assigned with = rather than +=, which drops the previous
                // call's sums. Every later component adds onto them, so this must remain the first
                // write to PipeVolMass in each call.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.CoatIntVolMass[2];

                // Steel
                D = WeightAndVolumeInputData.SteelOD;

                // total volume of material
                Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[1] = Calculator.Area(D, WeightAndVolumeInputData.SteelTh);

                // submerged volume and weight
                Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[1] * WeightAndVolumeInputData.SteelDens;

                // per joint volume and weight
                Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                // D is reset to SteelOD, which equals the internal coating's outer diameter plus
                // twice the steel thickness, so D still follows the outermost layer so far.
                Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include coating
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] + Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[1];
                // PipeVolMass[1] and [2] now hold internal coating plus steel; content is kept out
                // of them and added only in slots 5 and 6 at the end.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] + Data.ResultsData.WeightAndVolumeResultData.SteelVolMass[2];

                // External coating
                Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][1] = 0;
                // CoatExtVolMass row 0 collects the sum of the five external layers; it is zeroed
                // here because the loop adds into it.
                Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][2] = 0;
                for (int i = 1; i < 6; i++)
                {
                    // Each external layer widens D by twice its thickness, so a 3 mm layer takes
                    // 0.508 to 0.514. A layer whose thickness reads as 0 leaves D unchanged.
                    D = D + 2.0 * WeightAndVolumeInputData.CoatExtTh[i];

                    // total volume of material
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][1] = Calculator.Area(D, WeightAndVolumeInputData.CoatExtTh[i]);

                    // submerged volume and weight
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][2] = Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][1] * WeightAndVolumeInputData.CoatExtDens[i];

                    // per joint volume and weight
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][3] = Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][4] = Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][2] * WeightAndVolumeInputData.SectionPipeLength;

                    // total volume and weight
                    if (calculateTotal)
                    {
                        Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][5] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][1] * WeightAndVolumeInputData.SectionPipeLength;
                        Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][6] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][2] * WeightAndVolumeInputData.SectionPipeLength;
                    }

                    // cumulative volume and weight
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][1] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][1];
                    Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][2] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[i][2];
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content, coating and steel
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][1];
                // The five external layers enter the pipe sums as one combined amount taken from
                // row 0.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] += Data.ResultsData.WeightAndVolumeResultData.CoatExtVolMass[0][2];

                // Concrete
                D = D + 2.0 * WeightAndVolumeInputData.ConcrTh;
                // store pipeline OD
                Data.ResultsData.WeightAndVolumeResultData.PipeD[2] = D;

                // total volume of material
                Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1] = Calculator.Area(D, WeightAndVolumeInputData.ConcrTh) * (WeightAndVolumeInputData.JointLength - 2 * WeightAndVolumeInputData.CutBackLength) / WeightAndVolumeInputData.JointLength;

                // submerged volume and weight
                Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1] * WeightAndVolumeInputData.ConcrDens;

                // per joint volume and weight
                Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                // The concrete ring uses D after concrete, which is also kept as PipeD[2], scaled
                // by the covered share of the joint, (JointLength − 2·CutBackLength)/JointLength.
                // With 12.2 and 0.35 that share is 0.9426.
                Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Submerged volume and weight of water absorbed in the concrete during submersion
                den[1] = Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1] * WeightAndVolumeInputData.ConcrWater;
                // ConcrWater is a fraction by volume (ReadInput converts weight-based input), so
                // den[1] is that share of the concrete volume and den[2] its mass at the external
                // water density.
                den[2] = den[1] * WeightAndVolumeInputData.ExtWaterDens;

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content, coating, steel, concrete and ExtWater
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] += Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[1];
                // Absorbed water adds mass to the submerged sum but no volume to PipeVolMass[1].
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] += Data.ResultsData.WeightAndVolumeResultData.ConcrVolMass[2] + den[2];
                // Slots 3 and 4 branch off here as the dry sums, and [4] takes the absorbed water
                // back out. From this point the submerged pair ([1], [2]) and the dry pair ([3],
                // [4]) are updated separately.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1];
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] - den[2];

                // Field coating
                Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1] = Calculator.Area(D, WeightAndVolumeInputData.ConcrTh) * (2 * WeightAndVolumeInputData.CutBackLength) / WeightAndVolumeInputData.JointLength;

                // submerged volume and weight
                Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[2] = Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1] * WeightAndVolumeInputData.FieldCoatDens;

                // per joint volume and weight
                Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                // The field coating fills the cut-backs at the concrete's thickness and outer
                // diameter, using the complementary share 2·CutBackLength/JointLength (0.0574 in
                // the example above), so concrete and field coating together cover the whole joint
                // length.
                Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content, coating, steel, concrete and ExtWater
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1];
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[2];
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[3] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[1];
                // Field coating belongs in both the dry and the submerged sums, so all four slots
                // take it.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] += Data.ResultsData.WeightAndVolumeResultData.FieldCoatVolMass[2];

                // Weight of additional submerged coating per joint
                Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[1] = 0;
                // The additional submerged weight is held in newtons (ReadInput multiplies by
                // 1000) and divided by 9.81 to give a mass. Its volume slot is fixed at 0, and
                // Calculate multiplies by 9.81 again when reporting weights.
                Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[2] = WeightAndVolumeInputData.AddSubmWeight / 9.81;
                Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content, coating, steel, concrete, ExtWater and AddSubWeight
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[1] += Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[1];
                // Only the submerged pair takes the additional submerged weight. The next
                // statement then removes water of density ExtWaterDens over Area(D, D/2), where D
                // is still the outer diameter over concrete stored in PipeD[2].
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] += Data.ResultsData.WeightAndVolumeResultData.AddSubWeightVolMass[2];

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to exclude the water based on pipe diameter (not on OD as calculated above)
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] -= Calculator.Area(D, D / 2) * WeightAndVolumeInputData.ExtWaterDens;

                // Additional dry weight per joint
                Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[1] = 0;
                // The additional dry weight is converted from newtons to mass in the same way,
                // with a volume of 0.
                Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[2] = WeightAndVolumeInputData.AddDryWeight / 9.81;
                Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[3] = Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[4] = Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;

                // total volume and weight
                if (calculateTotal)
                {
                    Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[5] += Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[1] * WeightAndVolumeInputData.SectionPipeLength;
                    Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[6] += Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[2] * WeightAndVolumeInputData.SectionPipeLength;
                }

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content, coating, steel, concrete, ExtWater, AddSubWeight and AddDryWeight
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[3] += Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[1];
                // Only the dry pair takes the additional dry weight, so neither extra weight ever
                // appears in the other pair.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[4] += Data.ResultsData.WeightAndVolumeResultData.AddDryWeightVolMass[2];

                // Update the 'PipeVolMass' arrays (volume and weight only, per pipe) to include content
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[5] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] + WeightAndVolumeInputData.ContentDens[1] * Calculator.Area(Data.ResultsData.WeightAndVolumeResultData.PipeD[1], Data.ResultsData.WeightAndVolumeResultData.PipeD[1] / 2);
                // Slots 5 and 6 add each content's mass over the bore, using the same Area
                // arguments as the content loop, to the submerged sum. With no submerged weight of
                // its own, a content adds only its density times the bore area.
                Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[6] = Data.ResultsData.WeightAndVolumeResultData.PipeVolMass[2] + WeightAndVolumeInputData.ContentDens[2] * Calculator.Area(Data.ResultsData.WeightAndVolumeResultData.PipeD[1], Data.ResultsData.WeightAndVolumeResultData.PipeD[1] / 2);
            }
            catch (Exception)
            {
                // Whatever was written before the exception stays in the result arrays, so after
                // this message some slots may hold values from this call and others from earlier
                // ones.
                return "Error in weight and volume calculations. Check input.";
            }
            return "";
        }

        /// <summary>
        /// Copies the profile at Data.ProfileIndex into WeightAndVolumeInputData. Lengths read in
        /// millimetres become metres and weights read in kN become N, while ReportInputData and
        /// NoteData are refilled for the report. Missing values fall back to 0.0 or "", and the
        /// order matters because later conversions use densities read earlier.
        /// </summary>
        public static void WeightAndVolume_ReadInput()
        {
            // External Water Density
            WeightAndVolumeInputData.ExtWaterDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0.0);
            // External water density is read first because the weight-to-volume conversion of
            // water absorption below divides by it.
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[13][2] = WeightAndVolumeInputData.ExtWaterDens;

            // Steel pipeline diameter
            WeightAndVolumeInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            // Thicknesses and diameters are multiplied by 0.001 for calculation and divided by it
            // again for the report, so 508 mm is held as 0.508 and reported as 508.
            WeightAndVolumeInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0) * 0.001;
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][0] = WeightAndVolumeInputData.SteelD / 0.001;

            // Steel wall thickness
            WeightAndVolumeInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0.0) * 0.001; // need nominal wall thickness
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][1] = WeightAndVolumeInputData.SteelTh / 0.001;
            // Only "od" in any letter case makes the entered value the outer diameter. Any other
            // text, including an empty one, treats it as the inner diameter, so 468 mm with a 20
            // mm wall gives SteelOD = 0.508.
            if (WeightAndVolumeInputData.SteelDChk.ToLower().Equals("od"))
            {
                WeightAndVolumeInputData.SteelOD = WeightAndVolumeInputData.SteelD;
                WeightAndVolumeInputData.SteelID = WeightAndVolumeInputData.SteelOD - 2.0 * WeightAndVolumeInputData.SteelTh;
            }
            else
            {
                WeightAndVolumeInputData.SteelOD = WeightAndVolumeInputData.SteelD + 2.0 * WeightAndVolumeInputData.SteelTh;
                WeightAndVolumeInputData.SteelID = WeightAndVolumeInputData.SteelOD;
            }
            // Steel density
            WeightAndVolumeInputData.SteelDens = ProfileDataOperations.GetDoubleValue("SteelMassDensity", Data.ProfileIndex, 0.0);
            // Report row 0 holds steel data: diameter in column 0, wall thickness in column 1 and
            // density in column 2. Later rows use column 1 for thickness and column 2 for density.
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][2] = WeightAndVolumeInputData.SteelDens;

			// Material lengths
            WeightAndVolumeInputData.JointLength = ProfileDataOperations.GetDoubleValue("LengthJoint", Data.ProfileIndex, 0.0);

			// Internal coating thickness

            WeightAndVolumeInputData.CoatIntTh = ProfileDataOperations.GetDoubleValue("ThickIntCoat", Data.ProfileIndex, 0.0) * 0.001;
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[1][1] = WeightAndVolumeInputData.CoatIntTh / 0.001;

			// Internal coating density
            WeightAndVolumeInputData.CoatIntDens = ProfileDataOperations.GetDoubleValue("DensIntCoat", Data.ProfileIndex, 0.0);
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[1][2] = WeightAndVolumeInputData.CoatIntDens;

			// External coating details
            WeightAndVolumeInputData.CoatExtTh[0] = 0; // index 0 will not be used, starts at index 1
            // The loop below fills slots 1 to 5 from numbered keys, so the five layers line up
            // with the CoatExtVolMass rows 1 to 5 used in the calculation.
            WeightAndVolumeInputData.CoatExtDens[0] = 0; // index 0 will not be used, starts at index 1
			for (int i = 1; i <= 5; i++)
			{
                // For i = 3 the keys are "Thick3ExtCoat" and "Dens3ExtCoat".
                string parameterName1 = "Thick" + i + "ExtCoat";
                WeightAndVolumeInputData.CoatExtTh[i] = ProfileDataOperations.GetDoubleValue(parameterName1, Data.ProfileIndex, 0.0) * 0.001;
                // External layers 1 to 5 go to report rows 2 to 6, after the internal coating in
                // row 1.
                Data.ResultsData.WeightAndVolumeResultData.ReportInputData[i + 1][1] = WeightAndVolumeInputData.CoatExtTh[i] / 0.001;

                string parameterName2 = "Dens" + i + "ExtCoat";
                WeightAndVolumeInputData.CoatExtDens[i] = ProfileDataOperations.GetDoubleValue(parameterName2, Data.ProfileIndex, 0.0);
                Data.ResultsData.WeightAndVolumeResultData.ReportInputData[i + 1][2] = WeightAndVolumeInputData.CoatExtDens[i];
			}
			
			// Concrete thickness
            WeightAndVolumeInputData.ConcrTh = ProfileDataOperations.GetDoubleValue("ThickConcrete", Data.ProfileIndex, 0.0) * 0.001;
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][1] = WeightAndVolumeInputData.ConcrTh / 0.001;

			// Concrete density
            WeightAndVolumeInputData.ConcrDens = ProfileDataOperations.GetDoubleValue("DensConcrete", Data.ProfileIndex, 0.0);
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][2] = WeightAndVolumeInputData.ConcrDens;

			// Parse water absorption percentage and check if the percentage is in weight or volume 
            string[] WaterAbs = ProfileDataOperations.GetStringValue("WaterAbsPercent", Data.ProfileIndex,"").Split(' ');
            // The value is split on spaces into a number and an optional tag, such as "4 weight".
            // The number is parsed with the current culture, and text that does not parse gives 0,
            // which means no water absorption.
            double waterAbsPercent;
            double.TryParse(WaterAbs[0], out waterAbsPercent);
            WeightAndVolumeInputData.ConcrWater = waterAbsPercent * 0.01;
            // A second word equal to "weight" in any letter case marks a percentage by weight;
            // anything else, or no second word, is taken as a percentage by volume.
            if(WaterAbs.Length > 1 && Convert.ToString(WaterAbs[1]).ToLower().Equals("weight"))
			{
				// Converting by weight to by volume multiplies by concrete density over water
				// density: 4% with 3040 and 1025 gives 0.04·3040/1025 ≈ 0.1186.
				WeightAndVolumeInputData.ConcrWater = WeightAndVolumeInputData.ConcrWater * WeightAndVolumeInputData.ConcrDens / WeightAndVolumeInputData.ExtWaterDens;
			}
			
			if (WeightAndVolumeInputData.ConcrWater > 0)
			{
                // The note shows the volume fraction as a percentage with one decimal, so 0.1186
                // appears as 11.9%. A fraction of zero or less clears the note.
                string noteString = "All calculated submerged weight values are based on " + (WeightAndVolumeInputData.ConcrWater * 100).ToString("F1") + "% water absorption by volume.";
                Data.ResultsData.WeightAndVolumeResultData.NoteData[1] = noteString;
            }
            else
            {
                Data.ResultsData.WeightAndVolumeResultData.NoteData[1] = "";
            }
			
			// The field coating row reports the concrete thickness, because the calculation sizes
			// the field coating ring with ConcrTh.
			Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][1] = WeightAndVolumeInputData.ConcrTh / 0.001;

			// Field coating density
            WeightAndVolumeInputData.FieldCoatDens = ProfileDataOperations.GetDoubleValue("DensFieldCoat", Data.ProfileIndex, 0.0);
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][2] = WeightAndVolumeInputData.FieldCoatDens;

			// Field coat length
            WeightAndVolumeInputData.CutBackLength = ProfileDataOperations.GetDoubleValue("LengthCutback", Data.ProfileIndex, 0.0);
            // Column 3 holds the joint-length shares: concrete gets (12.2 − 2·0.35)/12.2 = 0.9426
            // and field coating gets 1 − 0.9426 = 0.0574. A joint length of 0 makes both NaN or
            // infinite.
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][3] = (WeightAndVolumeInputData.JointLength - 2.0 * WeightAndVolumeInputData.CutBackLength) / WeightAndVolumeInputData.JointLength;
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][3] = 1.0 - Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][3];

			//  Content density and density type
            WeightAndVolumeInputData.ContentDens[0] = 0;
            // Slot 0 is set to 0 so content row 0 in the calculation has no mass; slots 1 and 2
            // take the densities stored under "DesignMassDens" and "TestMassDens".
            WeightAndVolumeInputData.ContentDens[1] = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0.0);
            WeightAndVolumeInputData.ContentDens[2] = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);

            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[9][2] = WeightAndVolumeInputData.ContentDens[1];
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[10][2] = WeightAndVolumeInputData.ContentDens[2];
               
            // Additional dry weight
            WeightAndVolumeInputData.AddDryWeight = ProfileDataOperations.GetDoubleValue("AddWeightDry", Data.ProfileIndex, 0.0) * 1000;//internally the weights are kept in Newtons and therefore *1000 to convert from kN to N.
            // The report receives the value already converted to newtons, not the figure as
            // entered.
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[11][0] = WeightAndVolumeInputData.AddDryWeight;

    		// Additional submerged weight
            WeightAndVolumeInputData.AddSubmWeight = ProfileDataOperations.GetDoubleValue("AddWeightSubm", Data.ProfileIndex, 0.0) * 1000; //internally the weights are kept in Newtons and therefore *1000 to convert from kN to N.
            // The section length computed next is (KPEnd − KpStart)·1000, so 10.5 to 12.0 gives
            // 1500 m. An end before the start gives a negative length, and all section values
            // become negative with it.
            Data.ResultsData.WeightAndVolumeResultData.ReportInputData[12][0] = WeightAndVolumeInputData.AddSubmWeight;

			// Pipeline section length
            WeightAndVolumeInputData.SectionPipeLength = (ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0) - ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0.0)) * 1000; // *1000 to convert from km to m.

			// Notes
			if (WeightAndVolumeInputData.AddDryWeight > 0)
			{
                // Each note is set or cleared on every read, so after Calculate's final re-read
                // the notes describe the profile that was current on entry.
                string noteString = "All calculated dry, total weight values include the specified 'additional dry weight'.";
                Data.ResultsData.WeightAndVolumeResultData.NoteData[2] = noteString;
            }
            else
			{
                Data.ResultsData.WeightAndVolumeResultData.NoteData[2] = "";
			}
			
			if (WeightAndVolumeInputData.AddSubmWeight > 0)
			{
                // This note follows the same rule for the additional submerged weight, which the
                // calculation adds only to the submerged sums.
                string noteString = "All calculated submerged, total weight values include the specified 'additional submerged weight'.";
                Data.ResultsData.WeightAndVolumeResultData.NoteData[3] = noteString;
            }
            else
			{
                Data.ResultsData.WeightAndVolumeResultData.NoteData[3] = "";
			}
        }

        #endregion
    }
}

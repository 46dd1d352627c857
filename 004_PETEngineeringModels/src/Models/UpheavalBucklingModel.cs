/*
 * Computes upheaval buckling results for a covered pipe in two load cases, stored in slots 1 and 2
 * of each three-slot array. The static reader pulls profile values through ProfileDataOperations
 * and converts their units. It derives internal pressures, submerged weights with contents and
 * effective axial forces, stores them in UpheavalBucklingInputData, and copies report figures into
 * Data.ResultsData. It must run before Calculate, which only reads that shared state. Calculate
 * gets the U-ratio from Calculator.UpheavalBuckling_Ratio, derives critical temperature and
 * pressure changes, then iterates for the imperfection height that gives U = 1 and the cover
 * height that meets the target ratio.
 */
using System;
using PET.EngineeringModels.Calculations;
using PET.Model.BasicFunctions;
using PET.Model.DataStructure;

namespace PET.EngineeringModels.Models
{
    /// <summary>
    /// Keeps no state of its own: Calculate works only through its ref arrays and the static input
    /// data.
    /// </summary>
    public class UpheavalBucklingModel
    {
        /// <summary>
        /// Calculation of upheaval buckling for submarine pipeline
        /// </summary>
        /// <param name="uRatio">U-ratio of three load cases</param>
        /// <param name="forceUp">Required force in ward force, [0] - operation, [1] - field test, [2] - other [N]</param>
        /// <param name="forceDown">Downward force from cover and weight, [0] - operation, [1] - field test, [2] - other [N/m]</param>
        /// <returns>
        /// Error message: 
        /// Blank if no error occurs.
        /// </returns>
        /// <param name="coverHeightRequired">Install cover height that required to have U-ratio less or equal 1, [0] - other [m?]</param>
        /// <param name="coverLengthRequired">Critical cover length [0] - operation, [1] - field test, [2] - other [m? or km?]</param>
        /// <param name="dTempCritical">Critical temperature difference between cover installation and operation [0] - operation, [1] - field test, [2] - other [deg.C]</param>
        /// <param name="pressCritical">Critical pressure difference between cover installation and operation [0] - operation, [1] - field test, [2] - other [Pa]</param>
        /// <param name="impCritical">The critical imperfection height according to the demanded U-ratio [0] - operation, [1] - field test, [2] - other [m]</param>
        public string Calculate(
            ref double[] uRatio,
            ref double[] forceUp,
            ref double[] forceDown,
            ref double[] coverHeightRequired,
            ref double[] coverLengthRequired,
            ref double[] dTempCritical,
            ref double[] pressCritical,
            ref double[] impCritical,
            ref string warngMsg)
        {
            // Scratch arrays sized like the outputs; only slots 1 and 2 are filled, because the
            // loop starts at 1.
            var res = new double[3];
            var pressLimit = new double[3];
            var curvature = new double[3];
            var length = new double[3];
            var distLoad = new double[3];
            var cHeight = new double[3];

            // Labels are indexed by load case, so slot 0 stays empty along with the unused case.
            var state = new[] { "", "System pressure test:", "Operation:" };

            // The search calls write their forces here, so forceUp and forceDown keep the values
            // from the first evaluation.
            double minForceUp = 0;
            double minForceDown = 0;

            // Any exception inside the loop ends the run with an error string, and outputs written
            // before the throw stay in the caller's arrays.
            try
            {
                // 'Main Calculation loop of upheaval buckling
                for (int a = 1; a < 3; a++)
                {
                    // First evaluation uses the profile imperfection and both input cover heights.
                    // Its distLoad becomes the sensitivity factor used below.
                    Calculator.UpheavalBuckling_Ratio(
                        ref uRatio[a], 
                        ref forceUp[a],
                        ref forceDown[a], 
                        ref distLoad[a],
                        ref curvature[a],
                        ref length[a], 
                        UpheavalBucklingInputData.SteelOD,
                        UpheavalBucklingInputData.SteelTh,
                        UpheavalBucklingInputData.Emod,
                        UpheavalBucklingInputData.PipeOd,
                        UpheavalBucklingInputData.PipeSubmWeight[a],
                        UpheavalBucklingInputData.Seff[a],
                        ProfileDataOperations.GetDoubleValue("Imperfection"),
                        UpheavalBucklingInputData.CoverHeight,
                        UpheavalBucklingInputData.CoverDensity,
                        UpheavalBucklingInputData.UpliftF,
                        UpheavalBucklingInputData.UpliftB);

                    // Only appends a warning; the later steps for this case still run.
                    if (forceUp[a] <= 0)
                    {
                        warngMsg = warngMsg +
                            state[a] +
                            " Pipe weight itself is sufficient to prevent upheaval buckling, calculations are terminated.\n";
                    }

                    if (forceDown[a] <= 0)
                    {
                        warngMsg = warngMsg + "Down ward load (from cover) is non positive, safety factor is not calculated.\n";
                    }

                    // These density and uplift checks do not depend on the case, so when one holds
                    // its text is appended once per case.
                    if ((UpheavalBucklingInputData.CoverDensity[0] <= 10) & (UpheavalBucklingInputData.CoverDensity[1] <= 10))
                    {
                        warngMsg = warngMsg + "Both backfill - and cover mass density are very small, required cover cannot be calculated.\n";
                    }

                    if ((UpheavalBucklingInputData.UpliftF[0] <= 0) &
                        (UpheavalBucklingInputData.UpliftF[1] <= 0) &
                        (UpheavalBucklingInputData.UpliftB[0] <= 0.1) &
                        (UpheavalBucklingInputData.UpliftB[1] <= 0.1))
                    {
                        warngMsg = warngMsg + "All uplift coefficients are very small, required cover cannot be calculated.\n";
                    }

                    // The length grows with the fourth root of imperfection times stiffness over
                    // weight: doubling ImpHeight lengthens it by 2^0.25 ≈ 1.19.
                    coverLengthRequired[a] = Math.Pow(
                        76 * UpheavalBucklingInputData.ImpHeight * UpheavalBucklingInputData.Emod *
                        Calculator.Inertia(UpheavalBucklingInputData.SteelOD, UpheavalBucklingInputData.SteelTh) /
                        UpheavalBucklingInputData.PipeSubmWeight[a], 0.25);

                    // res scales distLoad by thermal stiffness, so (1 - U) / res is the extra
                    // temperature change that lifts U to 1 if U varies linearly. Example: DTemp
                    // 50, U 0.8, res 0.004 gives 50 + 50 = 100.
                    res[a] = distLoad[a] * UpheavalBucklingInputData.TempExp * UpheavalBucklingInputData.Emod *
                             Calculator.Area(UpheavalBucklingInputData.SteelOD, UpheavalBucklingInputData.SteelTh);
                    dTempCritical[a] = UpheavalBucklingInputData.DTemp[a] + (1 - uRatio[a]) / res[a];

                    // Steel bore diameter, used below for the pressure-end area.
                    double di = UpheavalBucklingInputData.SteelOD - 2 * UpheavalBucklingInputData.SteelTh;
                    //Hoop effect at imperf. bend is lost, so 
                    pressLimit[a] = distLoad[a] * (Calculator.Area(di, di / 2) -
                                                 ((UpheavalBucklingInputData.SteelOD - UpheavalBucklingInputData.SteelTh) / 2) /
                                                 UpheavalBucklingInputData.SteelTh *
                                                 UpheavalBucklingInputData.Poiss *
                                                 Calculator.Area(UpheavalBucklingInputData.SteelOD, UpheavalBucklingInputData.SteelTh));
                    // Same linear extrapolation as the temperature: U 0.9 with pressLimit 1e-7
                    // adds 1e6 to dP_i.
                    pressCritical[a] = UpheavalBucklingInputData.dP_i[a] + (1 - uRatio[a]) / pressLimit[a];

                    // The search starts from the first-evaluation ratio. If that is already within
                    // 0.001 of 1, impCritical is just ImpHeight.
                    double r = uRatio[a];
                    double h1 = UpheavalBucklingInputData.ImpHeight;

                    int counter = 1;
                    while (Math.Abs(1 - r) > 0.001)
                    {
                        // Scales the height by the square root of 1/r: r = 0.64 multiplies h1 by
                        // 1.25. Math.Abs keeps the root real for a negative ratio.
                        h1 = h1 * Math.Pow(Math.Abs(1 / r), 0.5);

                        // Each search call overwrites distLoad, curvature and length for this
                        // case, so they end with the last iteration's values.
                        Calculator.UpheavalBuckling_Ratio(ref r,
                            ref minForceUp,
                            ref minForceDown,
                            ref distLoad[a],
                            ref curvature[a], 
                            ref length[a],
                            UpheavalBucklingInputData.SteelOD,
                            UpheavalBucklingInputData.SteelTh,
                            UpheavalBucklingInputData.Emod,
                            UpheavalBucklingInputData.PipeOd,
                            UpheavalBucklingInputData.PipeSubmWeight[a],
                            UpheavalBucklingInputData.Seff[a],
                            h1, //'The imperfection height needed for U=1
                            UpheavalBucklingInputData.CoverHeight,
                            UpheavalBucklingInputData.CoverDensity,
                            UpheavalBucklingInputData.UpliftF,
                            UpheavalBucklingInputData.UpliftB);

                        counter = counter + 1;
                        // After 100 evaluations the search stops, and -1 is stored as the marker
                        // that no critical imperfection was found.
                        if (counter > 100)
                        {
                            warngMsg = warngMsg + state[a] + " Cannot find critical imperfection.\n";
                            h1 = -1;
                            break;
                        }
                    }
                    impCritical[a] = h1;

                    // Re-evaluates with cover slot 0 kept and slot 1 zeroed, to test whether the
                    // first layer alone meets the target.
                    cHeight[0] = UpheavalBucklingInputData.CoverHeight[0];
                    cHeight[1] = 0;

                    Calculator.UpheavalBuckling_Ratio(ref r, ref minForceUp, ref minForceDown,
                        ref distLoad[a], ref curvature[a], ref length[a], 
                        UpheavalBucklingInputData.SteelOD,
                        UpheavalBucklingInputData.SteelTh,
                        UpheavalBucklingInputData.Emod,
                        UpheavalBucklingInputData.PipeOd,
                        UpheavalBucklingInputData.PipeSubmWeight[a],
                        UpheavalBucklingInputData.Seff[a],
                        UpheavalBucklingInputData.ImpHeight,
                        cHeight,
                        UpheavalBucklingInputData.CoverDensity,
                        UpheavalBucklingInputData.UpliftF,
                        UpheavalBucklingInputData.UpliftB);

                    // TargetURatio holds the reciprocal of the entered factor. When it is at least
                    // this ratio, slot 1 is not needed and the stored height is zero.
                    if (UpheavalBucklingInputData.TargetURatio[a] >= r)
                    {
                        warngMsg = warngMsg + state[a] +
                                   " Backfill alone is sufficient to prevent upheaval buckling, required cover height is zero.\n";
                        coverHeightRequired[a] = cHeight[1];
                    }
                    else
                    {
                        // The cover search restarts from the first-evaluation ratio and both input
                        // heights.
                        r = uRatio[a];
                        cHeight[0] = UpheavalBucklingInputData.CoverHeight[0];
                        cHeight[1] = UpheavalBucklingInputData.CoverHeight[1];
                        counter = 1;

                        while (Math.Abs(UpheavalBucklingInputData.TargetURatio[a] - r) > 0.001)
                        {
                            // Scales only the slot-1 height by (r / target)^0.8. Example: r 1.0
                            // and target 0.8 give 1.25^0.8 ≈ 1.195, so 2.0 m becomes about 2.39 m.
                            cHeight[1] = cHeight[1] * Math.Pow(Math.Abs(r / UpheavalBucklingInputData.TargetURatio[a]), 0.8);

                            Calculator.UpheavalBuckling_Ratio(ref r,
                                ref minForceUp,
                                ref minForceDown,
                                ref distLoad[a],
                                ref curvature[a], 
                                ref length[a],
                                UpheavalBucklingInputData.SteelOD,
                                UpheavalBucklingInputData.SteelTh,
                                UpheavalBucklingInputData.Emod,
                                UpheavalBucklingInputData.PipeOd,
                                UpheavalBucklingInputData.PipeSubmWeight[a],
                                UpheavalBucklingInputData.Seff[a],
                                UpheavalBucklingInputData.ImpHeight,
                                cHeight,
                                UpheavalBucklingInputData.CoverDensity,
                                UpheavalBucklingInputData.UpliftF,
                                UpheavalBucklingInputData.UpliftB);
                            counter = counter + 1;
                            // On hitting the cap the last trial height is still stored as the
                            // required height.
                            if (counter > 100)
                            {
                                warngMsg = warngMsg + state[a] + " Cannot find critical imperfection.\n";
                                break;
                            }
                        }

                        coverHeightRequired[a] = cHeight[1];
                    }
                }
            }
            catch (Exception)
            {
                // The exception detail is discarded; callers get only this fixed message.
                return "Error in upheaval buckling calculations. Check input.";
            }

            // An empty string means success; advisories travel separately through warngMsg.
            return "";
        }


        /// <summary>
        /// Fills UpheavalBucklingInputData and the report data, appending messages from
        /// GetWeightsAndDiameters to errorMsg. pt, rho and z are scratch arrays indexed by load
        /// case, and their LayConst slots are reused later for the external values.
        /// </summary>
        public static void UpHeavalBuckling_ReadInput(ref string errorMsg)
        {
            var pt = new double[3];
            var rho = new double[3];
            var z = new double[3];

            // Scaled by 1e9 before storage; Calculate and the axial-force loop use the scaled
            // value.
            UpheavalBucklingInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod") * 1e9;

            UpheavalBucklingInputData.Poiss = ProfileDataOperations.GetDoubleValue("Poiss");

            UpheavalBucklingInputData.TempExp =
                UpheavalBucklingInputData.TempExp = ProfileDataOperations.GetDoubleValue("SteelTempExpansion");

            // Ran-exp conditions for whole line
            pt[(int) LoadCase.LayConst] = ProfileDataOperations.GetDoubleValue("TestRefPress") * 100000;

            rho[(int) LoadCase.LayConst] = ProfileDataOperations.GetDoubleValue("TestMassDens");

            // The height passed to LocalPressure is the sum of the test pressure height and the
            // depth.
            z[(int) LoadCase.LayConst] = ProfileDataOperations.GetDoubleValue("TestPressHeight") +
                                                   ProfileDataOperations.GetDoubleValue("Depth");

            // LocalPressure gets the reference pressure, a fixed 1, the combined height and the
            // test fluid density.
            UpheavalBucklingInputData.dP_i[(int) LoadCase.LayConst] = Calculator.LocalPressure(pt[(int) LoadCase.LayConst], 1, z[(int) LoadCase.LayConst], rho[(int) LoadCase.LayConst]);

            Data.ResultsData.UpheavalBucklingReportData.InternalPressure[(int) LoadCase.LayConst] =
                UpheavalBucklingInputData.dP_i[(int) LoadCase.LayConst] * 1e-5;

            // The test case takes no temperature load: its temperature change is set to zero and
            // the same zero is written to the upheaval buckling report.
            UpheavalBucklingInputData.DTemp[(int) LoadCase.LayConst] =
                Data.ResultsData.UpheavalBucklingReportData.Temperature[(int) LoadCase.LayConst] = 0;

            // Read pipe weight and diameters
            errorMsg = errorMsg + Calculator.GetWeightsAndDiameters(ref UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.LayConst],
                    ref UpheavalBucklingInputData.PipeDryWeight,
                    ref UpheavalBucklingInputData.PipeOd,
                    ref UpheavalBucklingInputData.PipeId);

            // Read steel diameters (from Feature page)
            UpheavalBucklingInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice");

            // Diameter and thickness inputs are scaled by 0.001 before use.
            UpheavalBucklingInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter") * 0.001;

            UpheavalBucklingInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom") * 0.001;

            // A case-insensitive "od" means Diameter is the outer diameter. Any other text treats
            // it as the bore, so D 0.5 and t 0.02 give OD 0.54.
            if (UpheavalBucklingInputData.SteelDChk.ToLower().Equals("od"))
            {
                UpheavalBucklingInputData.SteelOD = UpheavalBucklingInputData.SteelD;
                UpheavalBucklingInputData.SteelID = UpheavalBucklingInputData.SteelOD - 2 * UpheavalBucklingInputData.SteelTh;
            }
            else
            {
                UpheavalBucklingInputData.SteelOD = UpheavalBucklingInputData.SteelD + 2 * UpheavalBucklingInputData.SteelTh;
                // The value stored here is replaced before use, because SteelID is recomputed from
                // OD further down.
                UpheavalBucklingInputData.SteelID = UpheavalBucklingInputData.SteelOD;
            }

            // Adds the weight of the contents: density times bore area times 9.81. A 1000 density
            // in a bore of area 0.196 adds about 1926.
            UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.LayConst] = UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.LayConst] +
                                                             rho[(int) LoadCase.LayConst] * Calculator.Area(UpheavalBucklingInputData.PipeId, UpheavalBucklingInputData.PipeId / 2) *
                                                             9.81;

            // The report receives the weight including contents.
            Data.ResultsData.UpheavalBucklingReportData.SubmergedWeight[(int) LoadCase.LayConst] = UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.LayConst];

             // Service and design conditions in turn
            pt[(int) LoadCase.HydroConst] = ProfileDataOperations.GetDoubleValue("DesignRefPressure") * 100000;

            rho[(int) LoadCase.HydroConst] = ProfileDataOperations.GetDoubleValue("DesignMassDens");
            z[(int) LoadCase.HydroConst] = ProfileDataOperations.GetDoubleValue("DesignPressHeight") +
                                                    ProfileDataOperations.GetDoubleValue("Depth");

            UpheavalBucklingInputData.dP_i[(int) LoadCase.HydroConst] = Calculator.LocalPressure(pt[(int) LoadCase.HydroConst],
                    1, z[(int) LoadCase.HydroConst], rho[(int) LoadCase.HydroConst]);

            Data.ResultsData.UpheavalBucklingReportData.InternalPressure[(int) LoadCase.HydroConst] = UpheavalBucklingInputData.dP_i[(int) LoadCase.HydroConst] *
                                                                1e-5;

            // The temperature input is used directly as this case's temperature change.
            UpheavalBucklingInputData.DTemp[(int) LoadCase.HydroConst] = ProfileDataOperations.GetDoubleValue("Temperature");
            Data.ResultsData.UpheavalBucklingReportData.Temperature[(int) LoadCase.HydroConst] = UpheavalBucklingInputData.DTemp[(int) LoadCase.HydroConst];

            // Read pipe weight and diameters
            errorMsg = errorMsg + Calculator.GetWeightsAndDiameters(ref UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.HydroConst],
                    ref UpheavalBucklingInputData.PipeDryWeight,
                    ref UpheavalBucklingInputData.PipeOd,
                    ref UpheavalBucklingInputData.PipeId);

            // Same contents addition as for the test case, using the design density.
            UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.HydroConst] = UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.HydroConst] + rho[(int) LoadCase.HydroConst] *
                                             Calculator.Area(UpheavalBucklingInputData.PipeId, UpheavalBucklingInputData.PipeId / 2) * 9.81;

            Data.ResultsData.UpheavalBucklingReportData.SubmergedWeight[(int) LoadCase.HydroConst] = UpheavalBucklingInputData.PipeSubmWeight[(int) LoadCase.HydroConst];

            // External
            rho[(int) LoadCase.LayConst] = ProfileDataOperations.GetDoubleValue("ExtMassDens");
            // Reuses the LayConst slots, whose test values were already consumed above.
            z[(int) LoadCase.LayConst] = ProfileDataOperations.GetDoubleValue("Depth");
            UpheavalBucklingInputData.Depth = z[(int) LoadCase.LayConst];

            // Reference pressure is passed as zero, so only depth and external density feed this
            // pressure.
            UpheavalBucklingInputData.dP_e = Calculator.LocalPressure(0, 1,
                z[(int) LoadCase.LayConst], rho[(int) LoadCase.LayConst]);

            // Tension on Pipe
            double fLay = ProfileDataOperations.GetDoubleValue("LayTension") * 1000;
            // The report gets the tension scaled back by 0.001, while Seff uses the scaled-up
            // value.
            Data.ResultsData.UpheavalBucklingReportData.LayTension = fLay * 0.001;

            // Imperfection height for BOTH conditions
            UpheavalBucklingInputData.ImpHeight = ProfileDataOperations.GetDoubleValue("Imperfection");

            // Cover types
            Data.ResultsData.UpheavalBucklingReportData.CoverType[(int) LoadCase.LayConst] =
                ProfileDataOperations.GetStringValue("Backfill");
            // The cover type strings are only copied to the report; no calculation here reads
            // them.
            Data.ResultsData.UpheavalBucklingReportData.CoverType[(int) LoadCase.HydroConst] =
                ProfileDataOperations.GetStringValue("Cover");

            // Keys ending in 0 fill the Backfill slots and keys ending in 1 fill the Cover slots.
            // Calculate's required-cover search varies only CoverHeight[1].
            UpheavalBucklingInputData.CoverDensity[(int) Cover.Backfill] =
                ProfileDataOperations.GetDoubleValue("SoilWeight0");
            Data.ResultsData.UpheavalBucklingReportData.CoverDensity[(int) LoadCase.LayConst] =
                UpheavalBucklingInputData.CoverDensity[(int) Cover.Backfill];

            UpheavalBucklingInputData.CoverHeight[(int) Cover.Backfill] =
                ProfileDataOperations.GetDoubleValue("CoverHeight0");
            Data.ResultsData.UpheavalBucklingReportData.CoverHeight[(int) LoadCase.LayConst] =
                UpheavalBucklingInputData.CoverHeight[(int) Cover.Backfill];

            UpheavalBucklingInputData.UpliftF[(int) Cover.Backfill] =
                ProfileDataOperations.GetDoubleValue("UpliftCoeffF0");
            Data.ResultsData.UpheavalBucklingReportData.UpliftF[(int) LoadCase.LayConst] =
                UpheavalBucklingInputData.UpliftF[(int) Cover.Backfill];

            UpheavalBucklingInputData.UpliftB[(int) Cover.Backfill] = ProfileDataOperations.GetDoubleValue("UpliftCoeffB0");
            Data.ResultsData.UpheavalBucklingReportData.UpliftB[(int) LoadCase.LayConst] =
                UpheavalBucklingInputData.UpliftB[(int) Cover.Backfill];

            UpheavalBucklingInputData.CoverDensity[(int) Cover.Cover] =
                ProfileDataOperations.GetDoubleValue("SoilWeight1");
            Data.ResultsData.UpheavalBucklingReportData.CoverDensity[(int) LoadCase.HydroConst] =
                UpheavalBucklingInputData.CoverDensity[(int) Cover.Cover];

            UpheavalBucklingInputData.CoverHeight[(int) Cover.Cover] =
                ProfileDataOperations.GetDoubleValue("CoverHeight1");
            Data.ResultsData.UpheavalBucklingReportData.CoverHeight[(int) LoadCase.HydroConst] =
                UpheavalBucklingInputData.CoverHeight[(int) Cover.Cover];

            UpheavalBucklingInputData.UpliftF[(int) Cover.Cover] = ProfileDataOperations.GetDoubleValue("UpliftCoeffF1");
            Data.ResultsData.UpheavalBucklingReportData.UpliftF[(int) LoadCase.HydroConst] =
                UpheavalBucklingInputData.UpliftF[(int) Cover.Cover];

            UpheavalBucklingInputData.UpliftB[(int) Cover.Cover] = ProfileDataOperations.GetDoubleValue("UpliftCoeffB1");
            Data.ResultsData.UpheavalBucklingReportData.UpliftB[(int) LoadCase.HydroConst] =
                UpheavalBucklingInputData.UpliftB[(int) Cover.Cover];

            // Stores the reciprocal of the entered factor, so 1.25 becomes 0.8. A zero entry gives
            // infinity, not an exception.
            UpheavalBucklingInputData.TargetURatio[(int) LoadCase.LayConst] =
                1 / ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio");
            UpheavalBucklingInputData.TargetURatio[(int) LoadCase.HydroConst] = 1 / ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio2");

            // Recomputed for both diameter branches, so the axial-force loop always sees OD minus
            // two walls.
            UpheavalBucklingInputData.SteelID = UpheavalBucklingInputData.SteelOD - 2 *
                                       UpheavalBucklingInputData.SteelTh;

            // Fills Seff for slots 1 and 2, the same slots Calculate loops over.
            for (int i = 1; i < 3; i++) //'The Conditions (Lay & Service)
            {
                // Force due to temperature
                double fTemp = Calculator.AxialForceTemp(
                    Calculator.Area(UpheavalBucklingInputData.SteelOD, UpheavalBucklingInputData.SteelTh),
                    UpheavalBucklingInputData.Emod, UpheavalBucklingInputData.TempExp, UpheavalBucklingInputData.DTemp[i]);

                // Force due to pressure
                double fPress = Calculator.AxialForcePress(
                    Calculator.Area(UpheavalBucklingInputData.SteelID, UpheavalBucklingInputData.SteelID / 2), UpheavalBucklingInputData.dP_i[i],
                    UpheavalBucklingInputData.Poiss);

                //  'Effective axial force
                UpheavalBucklingInputData.Seff[i] = fTemp + fPress + fLay;
                // Report copy scaled by 0.001; Seff itself keeps the full value that Calculate
                // passes to UpheavalBuckling_Ratio.
                Data.ResultsData.UpheavalBucklingReportData.AxialForce[i] = UpheavalBucklingInputData.Seff[i] *
                                                       0.001;
            }
        }
    }
}

/*
 * Builds the fixed project that the tests load into the program's static Data. Section returns a
 * fully filled Profile for a KP range. Open replaces the stored model with two such sections, adds
 * one Project entry, sets the combo-box settings, and clears the results and the selected section.
 * Expected numbers in the tests, such as the 166.962 bar local incidental pressure, come from the
 * values set here. Editing a value here changes what those tests expect.
 */
using PET.Model.DataStructure;

namespace PET.Tests.Models
{
    /// <summary>A two-section project as the program holds it: 10 km of 323.9 x 15.9 mm X65 pipe, then 5 km of 12.7 mm wall laid
    /// with twice the tension.</summary>
    public static class TwoSectionProject
    {
        /// <summary>
        /// Each call returns a new Profile, so callers can edit it freely. Only PipeSectionName,
        /// KpStart and KPEnd depend on the arguments: Section(10, 15) gives the name "KP 10". All
        /// other inputs are fixed.
        /// </summary>
        public static Profile Section(double kpStart, double kpEnd)
        {
            // DesignRefPressure 150 with IncDesPresRatio 1.1, DesignMassDens 200 and Depth 100
            // give 150 × 1.1 + 9.81 × 200 × 100 / 1e5 = 166.962 bar local incidental pressure.
            // TestRefPress 190 sits above 150, so the test-pressure warning appears only when a
            // test lowers it. BoundaryLayer is not set in this initializer.
            return new Profile
            {
                PipeSectionName = "KP " + kpStart, KpStart = kpStart, KPEnd = kpEnd,
                OdIdChoice = "OD", Diameter = 323.9, ThicknessNom = 15.9, ThickFabr = 1.0, ThickFabrUnit = "[mm]", ThickCorr = 0,
                Ovality = 1.0, GirthWeldFact = 1.0, MaterialGrade = "X65", SMYS = 450, SMTS = 535, FyTemp = 0, FuTemp = 0,
                Emod = 207, Poiss = 0.3, SteelMassDensity = 7850, SteelTempExpansion = 1.17e-5, AnisFact = 1.0, HardFact = 0.93,
                FabrFact = 1.0, SupplU = "No", Luder = "No",
                DesignRefPressure = 150, DesignPressHeight = 0, DesignMassDens = 200, IncDesPresRatio = 1.1,
                TestRefPress = 190, TestPressHeight = 0, TestMassDens = 1025, Depth = 100, ExtMassDens = 1025, Temperature = 60,
                LoadEffFactor = 1.0, MfEmpty = 100, MeEmpty = 20, SfEmpty = 200, SeEmpty = 50, EfEmpty = 0.1, EeEmpty = 0.05,
                SCBurstDesign = "Medium", SCCollapseEmpty = "Medium", SCPropBuEmpty = "Medium", SCLCombEmpty = "Medium",
                SCBurstTest = "Low", SCLCombDesign = "Medium", SCLCombTest = "Low", CondLComb = "empty",
                CorrBurstDesign = 0, DerateBurstDesign = 0, CorrBurstTest = 0, DerateBurstTest = 0, CorrCollapseEmpty = 0,
                DerateCollapseEmpty = 0, CorrPropBuEmpty = 0, DeratePropBuEmpty = 0, CorrLCombEmpty = 0, DerateLCombEmpty = 0,
                ThickIntCoat = 0, DensIntCoat = 0, Thick1ExtCoat = 3, Dens1ExtCoat = 940, Thick2ExtCoat = 0, Dens2ExtCoat = 0,
                Thick3ExtCoat = 0, Dens3ExtCoat = 0, Thick4ExtCoat = 0, Dens4ExtCoat = 0, Thick5ExtCoat = 0, Dens5ExtCoat = 0,
                ThickConcrete = 40, DensConcrete = 3040, WaterAbsPercent = "0 volume", AddWeightDry = 0, AddWeightSubm = 0,
                DensFieldCoat = 1025, LengthJoint = 12.2, LengthCutback = 0.3,
                SoilWeight0 = 1800, CoverHeight0 = 1.0, UpliftCoeffF0 = 0.5, UpliftCoeffB0 = 0.1, SoilWeight1 = 1800, CoverHeight1 = 1.0,
                UpliftCoeffF1 = 0.5, UpliftCoeffB1 = 0.1, Imperfection = 0.2, UpheavalTargetURatio = 1.0, UpheavalTargetURatio2 = 1.0,
                Backfill = "Yes", Cover = "No", LayTension = 100,
                ReelDiameter = 18, ReelWidth = 6, HubSize = 18, AlignerDiameter = 16, MinDiameterBetween = 30, ReelingContentDensity = 0,
                ReelingVesselCapacity = 2000, LateralCoeffFriction = 0.6, AxialCoeffFriction = 0.5, AxialResistanceType = "Friction coeff.",
                JLayTension = 500, JLayAngle = 85, JLayTensionerHeight = 20, SLayAngle = 30, StingerRadius = 150,
                SLaySlightInclination = 0, SLayStingerHeight = 5,
                CurrRefHeight = 3, CurrVel001yr = 0.3, CurrVel010yr = 0.5, CurrVel100yr = 0.6, WaveHeight001yr = 3, WaveHeight010yr = 5,
                WaveHeight100yr = 6, WavePeriod001yr = 8, WavePeriod010yr = 10, WavePeriod100yr = 11, PeakParam001yr = 3.3,
                PeakParam010yr = 3.3, PeakParam100yr = 3.3, SpreadingExponent001yr = 8, CurrAngle001yr = 90, WaveAngle001yr = 90,
                StabilityLoadComb0 = "10-year and 10-year RPV Combination", StabilityLoadComb1 = "1-year and 1-year RPV Combination",
                StabilityTargetURatio = 1, StabilityTargetURatioLat2 = 1, StabilityTargetURatioVert = 1, StabilityContentDensity = 200,
                SoilType = "Sand", ClayShearStrength = 0, BottomRoughness = 1e-5, SubmergedUnitSoilWeight = 8000,
                DryUnitSoilWeight = 18000, gamma = 1.1, t_storm = 3, TemporaryMassDens = 0, FreeSpanGapHeight = 0.5,
                FreeSpanTrenchDepth = 0, GrainSize = 0.25,
                AnodeMaterial = "Aluminium", Buried = "Yes", DesignLife = 30, ContentTemperature = 60, AnodeTemperature = 20,
                CoatingBreakDown_LP_a = 0.001, CoatingBreakDown_LP_b = 0.0003, CoatingBreakDown_FJ_a = 0.05, CoatingBreakDown_FJ_b = 0.003,
                AnodeThickness = 50, AnodeLength = 500, AnodeAirgap = 20, ElectroChemicalCapacity = 2000,
                BALength1 = 10, BASMYS1 = 450, BALength2 = 0, BASMYS2 = 0, BALength3 = 0, BASMYS3 = 0
            };
        }

        /// <summary>Makes the project the current one, with empty results and the first section on screen.</summary>
        public static void Open()
        {
            // The whole DataModel is replaced rather than edited, so changes left by an earlier
            // test are dropped.
            Data.StoredData = new DataModel();
            Data.StoredData.Profile.Add(Section(0, 10));
            // The second section starts at KP 10, where the first ends, and differs only in
            // ThicknessNom (12.7 instead of 15.9) and LayTension (200 instead of 100).
            var second = Section(10, 15);
            second.ThicknessNom = 12.7;
            second.LayTension = 200;
            Data.StoredData.Profile.Add(second);
            Data.StoredData.Project.Add(new Project());
            // The project-file round trip expects 2017 back. The help-text test switches to 2000
            // and restores it.
            Data.StoredData.ComboBoxSettings.Codeversion = 2017;
            Data.StoredData.ComboBoxSettings.RPVersion = "MELVENIX-RP-F105:February 2006";
            Data.StoredData.ComboBoxSettings.BoundaryConditions = "pinned-pinned";
            // A new Results object makes sure no values from an earlier calculation remain.
            Data.ResultsData = new Results();
            // Index 0 points at the 0–10 km section. The tests that edit Profile[0] depend on it
            // being the selected one.
            Data.ProfileIndex = 0;
        }
    }
}

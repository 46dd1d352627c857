/*
 * Tests the shared project state held in the static Data class: opening a saved project file,
 * refusing a missing or non-project file, writing the results file after a burst calculation,
 * spotting edits through Profile.IsIdentical, the FENVARIO input check, and help text chosen by
 * code version. The constructor reopens the two-section project before every test. Tests can
 * therefore edit Data.StoredData.Profile[0] or the code version without carrying those edits into
 * the next test. Files go to a temporary folder made for the test.
 */
using System.IO;
using System.Xml.Serialization;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;
using PET.Model.FileIO;
using PET.Model.Serialization;
using Xunit;

namespace PET.Tests.Models
{
    public class ProjectFileTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own
        /// temporary folder with the "pet" prefix.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("pet").FullName;

        public ProjectFileTests()
        {
            // Runs before each test because xUnit builds the class anew for every test, so each
            // test starts from the same two sections, empty results and section 0 selected.
            TwoSectionProject.Open();
        }

        [Fact]
        public void OpeningAProjectFileMakesItTheCurrentProject()
        {
            string file = Path.Combine(_folder, "pipeline.xml");
            using (var writer = new StreamWriter(file))
            {
                new XmlSerializer(typeof(DataModel)).Serialize(writer, Data.StoredData);
            }
            // The saved model is kept for comparison and the current one is cleared, so the
            // asserts below can only pass if OpenDataFile set Data.StoredData itself.
            var saved = Data.StoredData;
            Data.StoredData = null;

            // An empty string means success; the next test shows that failures come back as
            // message text.
            Assert.Equal("", DataModelFile.OpenDataFile(file));

            Assert.Equal(2, Data.StoredData.Profile.Count);
            // The second section is checked because it differs from the first (12.7 mm wall,
            // double tension), so a file that repeated the first section would fail here.
            Assert.True(Data.StoredData.Profile[1].IsIdentical(saved.Profile[1]));
            Assert.Equal(2017, Data.StoredData.ComboBoxSettings.Codeversion);
        }

        [Fact]
        public void OpeningAMissingOrForeignFileSaysSoAndKeepsTheProject()
        {
            var current = Data.StoredData;

            // Assert.Same checks the reference, so a failed open must leave the very same model
            // object in place, not a reloaded copy.
            Assert.Equal("File does not exist!", DataModelFile.OpenDataFile(Path.Combine(_folder, "none.xml")));
            Assert.Same(current, Data.StoredData);

            string notes = Path.Combine(_folder, "notes.txt");
            File.WriteAllText(notes, "not a project");
            Assert.Equal("Unsupported file type!", DataModelFile.OpenDataFile(notes));
            Assert.Same(current, Data.StoredData);
        }

        [Fact]
        public void TheBatchResultsFileHoldsTheResults()
        {
            FENVARIOModel.FENVARIO_ReadInput();
            var utility = new double[8];
            var thRequired = new string[8];
            string warning = "";
            // Only the first of the eight check flags is set, and the asserts below read only
            // burst intermediate data.
            new FENVARIOModel().Calculate(new[] { true, false, false, false, false, false, false, false }, ref utility, ref thRequired, ref warning);
            string file = Path.Combine(_folder, "results.xml");

            DataModelSerialization.SaveResultsToXml(file);

            using var reader = new StreamReader(file);
            var results = (Results)new XmlSerializer(typeof(Results)).Deserialize(reader);
            // Comparing the file against Data.ResultsData shows that the file holds what the
            // calculation left in memory, not defaults.
            Assert.Equal(Data.ResultsData.IntemediateData.BurstIntLocalPressure[0], results.IntemediateData.BurstIntLocalPressure[0]);
            // 166.962 bar = 150 × 1.1 + 9.81 × 200 × 100 / 1e5, from the design pressure,
            // incidental ratio, content density and depth of the test section.
            Assert.Equal(166.962, results.IntemediateData.BurstIntLocalPressure[0], 3);
        }

        [Fact]
        public void AnEditToAnyStoredInputMakesTheSectionDiffer()
        {
            var section = TwoSectionProject.Section(0, 10);
            // Two sections built separately with the same arguments must compare as identical, so
            // IsIdentical compares values, not references.
            Assert.True(section.IsIdentical(TwoSectionProject.Section(0, 10)));

            foreach (var edit in new System.Action<Profile>[]
            {
                p => p.BottomRoughness = 1e-4, p => p.DryUnitSoilWeight = 17000, p => p.SubmergedUnitSoilWeight = 9000,
                p => p.gamma = 1.2, p => p.t_storm = 6, p => p.BoundaryLayer = "Neglect", p => p.Diameter = 300
            })
            {
                var edited = TwoSectionProject.Section(0, 10);
                // Section leaves BoundaryLayer unset, so both sides get "Keep"; the "Neglect" edit
                // is then a real change. Each edit differs from the value Section sets, such as
                // roughness 1e-5 against 1e-4.
                edited.BoundaryLayer = "Keep";
                section.BoundaryLayer = "Keep";
                edit(edited);
                Assert.False(section.IsIdentical(edited));
            }
        }

        [Fact]
        public void AnInputCheckStopsOnAnUnusableValue()
        {
            // FENVARIO_ReadInput is called after the edit, so the check sees a zero diameter; any
            // non-empty error passes.
            Data.StoredData.Profile[0].Diameter = 0;
            string error = "", warning = "";

            FENVARIOModel.FENVARIO_ReadInput();
            CommonFunctions.CheckFenvarioInput(ref error, ref warning);

            Assert.NotEqual("", error);
        }

        [Fact]
        public void AnInputCheckWarnsOfATestBelowTheDesignPressureAndANegativeTestDensity()
        {
            // 100 is below the design pressure of 150, and -1 is below zero. Both warnings must
            // appear in one string, so the check keeps adding warnings after the first one.
            Data.StoredData.Profile[0].TestRefPress = 100;
            Data.StoredData.Profile[0].TestMassDens = -1;
            string error = "", warning = "";

            FENVARIOModel.FENVARIO_ReadInput();
            CommonFunctions.CheckFenvarioInput(ref error, ref warning);

            Assert.Contains("Reference test pressure < Reference design pressure", warning);
            Assert.Contains("Mass density on test product < 0", warning);
        }

        [Fact]
        public void HelpTextFollowsTheProjectsCodeVersion()
        {
            Data.StoredData.ComboBoxSettings.Codeversion = 2000;
            string text2000 = CommonFunctions.GetHelpText("Fenvario", "txtSMYS");
            // The code version is set back before the second read, so the two texts show the
            // reference that each version gives.
            Data.StoredData.ComboBoxSettings.Codeversion = 2017;

            Assert.Contains("Sec. 5.B604", text2000);
            Assert.Contains("ST-F101 Sec. 5.3.3", CommonFunctions.GetHelpText("Fenvario", "txtSMYS"));
        }
    }
}

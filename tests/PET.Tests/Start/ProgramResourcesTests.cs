/*
 * Reads the compiled resource table embedded in PET.dll, loaded as metadata through PetAssembly,
 * and checks that the open dialog's filter includes the xml and pet patterns.
 */
using System.Collections;
using System.Linq;
using System.Resources;
using PET.Tests.Views;
using Xunit;

namespace PET.Tests.Start
{
    public class ProgramResourcesTests
    {
        [Fact]
        public void TheOpenDialogsFilterComesFromTheProgramsResources()
        {
            // Properties.Resources looks its strings up under "PET.Properties.Resources".
            using var stream = PetAssembly.Load().GetManifestResourceStream("PET.Properties.Resources.resources");
            Assert.NotNull(stream);

            // Each resource entry is a DictionaryEntry; ToDictionary would throw on a repeated
            // key.
            var strings = new ResourceReader(stream).Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value);

            Assert.Contains("*.xml;*.pet", (string)strings["OpenFileDialogFilter"]);
        }
    }
}

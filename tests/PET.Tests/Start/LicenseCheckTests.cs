/*
 * Checks that LicenseCheck.Ok refuses the start and returns an error message naming PET.
 */
using Xunit;

namespace PET.Tests.Start
{
    public class LicenseCheckTests
    {
        [Fact]
        public void TheStartIsRefusedWithoutALicenceFromTheServer()
        {
            Assert.False(LicenseCheck.LicenseCheck.Ok(out string errorMessage));

            Assert.Contains("PET", errorMessage);
        }
    }
}

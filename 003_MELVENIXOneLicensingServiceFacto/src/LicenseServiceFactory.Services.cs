/*
 * Builds the licensing service for each platform variant; all three builders return a new
 * LicenseServerClient, so which builder runs does not change the service type returned.
 */
namespace MELVENIX.One.Licensing.ServiceFactory
{
    public static partial class LicenseServiceFactory
    {
        // Every platform's service talks to the same licence server.
        private static ILicensingService BuildLicensingServicex64()
        {
            return new LicenseServerClient();
        }

        private static ILicensingService BuildLicensingServicex86()
        {
            return new LicenseServerClient();
        }

        private static ILicensingService BuildLicensingServiceStonerx86()
        {
            return new LicenseServerClient();
        }
    }
}

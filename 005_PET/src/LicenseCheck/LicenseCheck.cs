using MELVENIX.One.Licensing.ServiceFactory;

namespace PET.LicenseCheck
{
    /// <summary>
    /// The start-up licence check: Program runs only with a licence from the licence server.
    /// </summary>
    public static class LicenseCheck
    {
        public static bool Ok(out string errorMessage)
        {
            var service = LicenseServiceFactory.BuildLicensingService("PET");
            return service.CheckOut(out errorMessage);
        }
    }
}

// Stand-in for the licence server's client. There is no licence server here: it always refuses, and no key,
// setting, date or environment variable makes it grant.
namespace MELVENIX.One.Licensing
{
    public class LicenseServerClient : ILicensingService
    {
        public string ApplicationName { get; set; }

        public bool CheckOut(out string message)
        {
            message = "No licence granted for " + ApplicationName + ": the licence server is not available.";
            return false;
        }
    }
}

// Stand-in for the licensing client library's service interface (the licence server can't be had here).
// Only the members that Program calls.
namespace MELVENIX.One.Licensing
{
    public interface ILicensingService
    {
        string ApplicationName { get; set; }

        /// <summary>Asks the licence server for a licence of ApplicationName; false with the reason when none is granted.</summary>
        bool CheckOut(out string message);
    }
}

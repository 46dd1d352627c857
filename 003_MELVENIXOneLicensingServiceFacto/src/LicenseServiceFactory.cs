/*
 * Builds a licensing service picked by vendor and process bitness, then sets its application name
 * only when one is given.
 */
using System;

namespace MELVENIX.One.Licensing.ServiceFactory
{
    public enum Vendor
    {
        Dnvslm,
        Stoner
    }

    public static partial class LicenseServiceFactory
    {
        public static ILicensingService BuildLicensingService(string applicationName = null, Vendor vendor = Vendor.Dnvslm)
        {
            var service = BuildLicensingServiceInternal(vendor);
            // A null name leaves the built service's own name unchanged.
            if (applicationName != null)
            {
                service.ApplicationName = applicationName;
            }

            return service;
        }

        private static ILicensingService BuildLicensingServiceInternal(Vendor vendor)
        {
            if (vendor == Vendor.Stoner)
            {
                // Stoner has only an x86 builder, so a 64-bit process gets an ArgumentException.
                if (Environment.Is64BitProcess)
                {
                    throw new ArgumentException("64 bit not supported for Stoner licensing");
                }

                return BuildLicensingServiceStonerx86();
            }
            else
            {
                // Every non-Stoner vendor lands here and takes the builder matching the process
                // bitness.
                if (Environment.Is64BitProcess)
                {
                    return BuildLicensingServicex64();
                }
                
                return BuildLicensingServicex86();
            }
        }
    }
}

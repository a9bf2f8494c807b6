// Stand-in for DeployLX Licensing v4 (DeployLX.Licensing.v4.SecureLicenseManager): the
// client of a licence server. This stand-in ALWAYS REFUSES: every Validate throws
// NoLicenseException and every Deactivate returns false. No argument, key, setting or date
// makes it hand out a licence.
using System;

namespace DeployLX.Licensing.v4
{
    public static class SecureLicenseManager
    {
        public static SecureLicense Validate(object instance)
        {
            throw new NoLicenseException();
        }

        public static SecureLicense Validate(object instance, Type type, LicenseValidationRequestInfo info)
        {
            throw new NoLicenseException();
        }

        public static bool Deactivate(SecureLicense license, object instance)
        {
            return false;
        }

        public static bool Deactivate(SecureLicense license, object instance, Type type, LicenseValidationRequestInfo info)
        {
            return false;
        }
    }
}

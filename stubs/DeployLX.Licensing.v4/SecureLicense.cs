// Stand-in for DeployLX Licensing v4 (DeployLX.Licensing.v4.SecureLicense): a licence as the
// licence server hands it out. The refusing stand-in never hands one out; a licence created
// with new holds nothing (no serial, not trial, not activated), and ShowRegistrationForm
// refuses like Validate by throwing NoLicenseException.
using System;

namespace DeployLX.Licensing.v4
{
    public class SecureLicense
    {
        public bool IsTrial { get; private set; }
        public bool IsActivated { get; private set; }
        public bool IsActivation { get; private set; }
        public bool IsUnlocked { get; private set; }
        public string Type { get; private set; }
        public string Username { get; private set; }
        public string Organization { get; private set; }
        public string SerialNumber { get; private set; }

        public SecureLicense ShowRegistrationForm(object instance)
        {
            throw new NoLicenseException();
        }

        public SecureLicense ShowRegistrationForm(object instance, Type type, LicenseValidationRequestInfo info)
        {
            throw new NoLicenseException();
        }
    }
}

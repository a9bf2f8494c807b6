using DeployLX.Licensing.v4;

namespace Elrivik
{
    /// <summary>
    /// Thin helper over the DeployLX licence manager. A refused validation (NoLicenseException)
    /// is passed on to the caller and leaves it without a licence: IsTrial true, GetSerialNumber "".
    /// </summary>
    public class LicenseHelper
    {
        private SecureLicense _license;

        public LicenseHelper()
        {
        }

        /// <summary>
        /// True when the licence manager hands out a licence. Silent validates without its forms.
        /// A refusal is passed on as NoLicenseException.
        /// </summary>
        public bool Check(bool silent)
        {
            LicenseValidationRequestInfo info = new LicenseValidationRequestInfo();
            info.DontShowForms = silent;
            _license = SecureLicenseManager.Validate(this, null, info);
            return _license != null;
        }

        /// <summary>
        /// True while no licence is held or the licence held is a trial.
        /// </summary>
        public bool IsTrial
        {
            get { return _license == null || _license.IsTrial; }
        }

        /// <summary>
        /// The serial number of the licence held, "" without one.
        /// </summary>
        public string GetSerialNumber()
        {
            if (_license == null)
            {
                return string.Empty;
            }
            return _license.SerialNumber;
        }

        /// <summary>
        /// Shows the licence manager's registration form again. A refusal is passed on as
        /// NoLicenseException.
        /// </summary>
        public void ReShowRegistrationForm()
        {
            LicenseValidationRequestInfo info = new LicenseValidationRequestInfo();
            info.DontShowForms = false;
            info.AdditionalServerProperties.Add("ProgramType", "Editor");
            SecureLicense license = SecureLicenseManager.Validate(this, null, info);
            _license = license.ShowRegistrationForm(this, null, info);
        }
    }
}

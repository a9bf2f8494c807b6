// Stand-in for DeployLX Licensing v4 (DeployLX.Licensing.v4.LicenseValidationRequestInfo):
// the options of one validation request: whether the library may show its own forms, and
// extra values sent to the licence server. The refusing stand-in reads neither.
using System.Collections.Generic;

namespace DeployLX.Licensing.v4
{
    public class LicenseValidationRequestInfo
    {
        private readonly Dictionary<string, string> _additionalServerProperties = new Dictionary<string, string>();

        public bool DontShowForms { get; set; }

        public Dictionary<string, string> AdditionalServerProperties
        {
            get { return _additionalServerProperties; }
        }
    }
}

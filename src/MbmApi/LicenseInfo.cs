using System;

namespace MbmApi
{
    /// <summary>
    /// The licence record stored (encrypted, binary serialized) in license_mbm.mbl.
    /// </summary>
    [Serializable]
    public class LicenseInfo
    {
        public string serial;
        public string Name;
        public string PLZ;
        public string City;
        public string LicensesNo;
        public string AdditionalInfo;
    }
}

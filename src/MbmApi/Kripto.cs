using Elrivik.Model;

namespace MbmApi
{
    /// <summary>
    /// The program's own crypto and licence-file helper. Model/Globals holds the logic; these
    /// members hand on to it.
    /// </summary>
    public static class Kripto
    {
        public static string Serial { get { return Globals.Serial; } }
        public static string Name { get { return Globals.Name; } }
        public static string PLZ { get { return Globals.PLZ; } }
        public static string City { get { return Globals.City; } }
        public static string AdditionalInfo { get { return Globals.AdditionalInfo; } }

        /// <summary>
        /// True when license_mbm.mbl next to the program can be read; it then fills the fields above.
        /// </summary>
        public static bool LicenseFileExist()
        {
            return Globals.LicenseFileExist();
        }

        /// <summary>
        /// Encrypts a book header value to Base64 text; null or "" give "".
        /// </summary>
        public static string Crypt(string toDecode)
        {
            return Globals.Crypt(toDecode);
        }

        /// <summary>
        /// Reverses Crypt; null or "" give "".
        /// </summary>
        public static string Decrypt(string toEncode)
        {
            return Globals.Decrypt(toEncode);
        }
    }
}

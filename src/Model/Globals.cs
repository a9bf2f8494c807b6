/*
 * Static state for the whole application. It holds license details, mode flags and the version. It
 * has helpers to load an encrypted license file, turn version strings into comparable integers,
 * and pass strings through ClsCrypto. LicenseFileExist fills the license properties, so callers
 * must run it before they read Serial, Name, PLZ, City, LicensesNo or AdditionalInfo. Otherwise
 * those stay null.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using MbmApi;
using System.Windows;
using System.Reflection;

namespace Elrivik.Model
{
    public static class Globals
    {
        private static string serial;
        public static string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        public static string Name { get; set; }
        public static string PLZ { get; set; }
        public static string City { get; set; }

        public static string LicensesNo { get; set; }
        public static string AdditionalInfo { get; set; }

        private static bool _isInternetAvailable = false;
        public static bool IsInternetAvailable
        {
            get { return _isInternetAvailable; }
            set { _isInternetAvailable = value; }
        }

        private static string version;
        public static string Version
        {
            get { return version; }
            set { version = value; }
        }

        private static string workingMode;
        public static string WorkingMode
        {
            get { return workingMode; }
            set { workingMode = value; }
        }

        private static string commandLineArg;
        public static string CommandLineArg
        {
            get { return commandLineArg; }
            set { commandLineArg = value; }
        }

        /// <summary>
        /// CodeBase is a file URI. UriBuilder.Path keeps escapes such as %20, so the path is
        /// unescaped before the folder is taken. This keeps spaces in install paths working.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Looks for the license file next to the executing assembly. It decrypts the file as a DES
        /// stream, deserializes a LicenseInfo with BinaryFormatter, and copies its fields into the
        /// static properties. A missing file returns false quietly. Any failure in decrypting or
        /// deserializing shows a bad-format message and returns false, and in that case no property
        /// is overwritten.
        /// </summary>
        public static bool LicenseFileExist()
        {
            string licensepfad = Path.Combine(AssemblyDirectory, "license_mbm.mbl");

            if (File.Exists(licensepfad))
            {
                try
                {
                    LicenseInfo mylicense = new LicenseInfo();
                    
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    byte[] key = System.Text.Encoding.ASCII.GetBytes("PLACEHLD");
                    byte[] iv = System.Text.Encoding.ASCII.GetBytes("PLACEHLD");
                    using (FileStream fs = new FileStream(licensepfad, FileMode.Open, FileAccess.Read))
                    {
                        using (CryptoStream cs = new CryptoStream(fs, des.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                        {
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                            mylicense = (LicenseInfo)formatter.Deserialize(cs);
                        }
                    }


                    // Reached only after a full deserialize, so the six properties are set
                    // together or not at all.
                    Serial = mylicense.serial;
                    Name = mylicense.Name;
                    PLZ = mylicense.PLZ;
                    City = mylicense.City;
                    LicensesNo = mylicense.LicensesNo;
                    AdditionalInfo = mylicense.AdditionalInfo;

                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Elrivik.Resources.Prevod.Message_BadFormat, Elrivik.Resources.Prevod.Info);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static int BookVersion(string version)
        {
            try
            {
                // Each part keeps its place, so 2.6 counts as 2.6.0.0 and 1.0.2.42 stays below 2.4.0.0.
                Version v = new Version(version);
                int i = v.Major * 1000 + v.Minor * 100 + Math.Max(v.Build, 0) * 10 + Math.Max(v.Revision, 0);
                return i;
            }
            catch (Exception ex)
            {
                // Null, empty or malformed strings make the Version constructor throw, so they all
                // return 0 and rank below any valid version.
                return 0;
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input without calling ClsCrypto. Otherwise it
        /// encrypts with a ClsCrypto built from a fixed passphrase.
        /// </summary>
        public static string Crypt(string toDecode)
        {
            if (toDecode == null || toDecode == string.Empty) return string.Empty;

            ClsCrypto cr = new ClsCrypto("CRYPTO_PASSPHRASE");

            string s = cr.Encrypt(toDecode);

            return s;
        }

        /// <summary>
        /// Reverses Crypt with the same fixed passphrase. Null or empty input gives an empty
        /// string.
        /// </summary>
        public static string Decrypt(string toEncode)
        {
            if (toEncode == null || toEncode == string.Empty) return string.Empty;

            ClsCrypto cr = new ClsCrypto("CRYPTO_PASSPHRASE");

            string s = cr.Decrypt(toEncode);
            return s;
        }

    }
}

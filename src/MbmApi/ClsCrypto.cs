/*
 * Encrypt and Decrypt share CreateAes, which stretches the passphrase with a per-message salt into
 * a 256-bit AES key, so only the passphrase has to be known on both sides. Decrypt reads the salt
 * and IV back from the first 32 decoded bytes and hands the rest to the decryptor.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MbmApi
{
    /// <summary>
    /// AES encryption of text keyed by a passphrase. Each result is Base64 of a random salt, a
    /// random IV and the cipher text, so it is valid inside XML.
    /// </summary>
    public class ClsCrypto
    {
        /// <summary>
        /// Layout of the decoded bytes: 0–15 salt, 16–31 IV (AES needs exactly 16), 32 onward
        /// cipher text.
        /// </summary>
        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int Iterations = 1000;

        private readonly string _passphrase;

        public ClsCrypto(string passphrase)
        {
            _passphrase = passphrase;
        }

        public string Encrypt(string plainText)
        {
            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IvSize];
            // A fresh salt and IV on each call make equal plain texts encrypt to different
            // strings.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
                rng.GetBytes(iv);
            }

            byte[] plain = Encoding.UTF8.GetBytes(plainText);

            using (Aes aes = CreateAes(salt, iv))
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(salt, 0, salt.Length);
                ms.Write(iv, 0, iv.Length);
                // Disposing the CryptoStream writes the final padded block before ToArray; a
                // 5-byte text gives 16+16+16 = 48 bytes, which is 64 Base64 characters.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string cipherText)
        {
            // Input under 32 bytes makes BlockCopy throw; a wrong passphrase usually fails the
            // padding check with a CryptographicException.
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IvSize];
            Buffer.BlockCopy(data, 0, salt, 0, SaltSize);
            Buffer.BlockCopy(data, SaltSize, iv, 0, IvSize);

            using (Aes aes = CreateAes(salt, iv))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(data, SaltSize + IvSize, data.Length - SaltSize - IvSize);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private Aes CreateAes(byte[] salt, byte[] iv)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(_passphrase, salt, Iterations))
            {
                aes.Key = key.GetBytes(32);
            }
            aes.IV = iv;
            return aes;
        }
    }
}

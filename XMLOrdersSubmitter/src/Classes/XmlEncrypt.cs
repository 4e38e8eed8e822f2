using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace XmlEncrypt
{
    /// <summary>
    /// Encrypts the values kept in the settings file with a key phrase (AES, key derived from the
    /// phrase); the result is Base64 text with the IV in front.
    /// </summary>
    public static class Encryptor
    {
        private static readonly byte[] m_Salt = Encoding.UTF8.GetBytes("XML_Orders_Submitter");

        public static string Encrypt(string text, string key)
        {
            using (Aes aes = CreateAes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Throws CryptographicException when the text was encrypted with another key.
        /// </summary>
        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, m_Salt, 1000))
            {
                aes.Key = derived.GetBytes(32);
            }
            return aes;
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace RalviVan
{
    /// <summary>
    /// AES (ECB, PKCS7) over UTF-8 text with Base64 output, used for the log lines and for the
    /// values written to Config.INI.
    /// </summary>
    public class StringEncode
    {
        /// <summary>
        /// Key of the log lines.
        /// </summary>
        private static string LOGKEY = "HSLOG_AES_KEY_16";

        public static string AESEncrypt(string text)
        {
            return AESEncrypt(text, LOGKEY);
        }

        public static string AESEncrypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (ICryptoTransform transform = CreateAes(key).CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Gives "" for an empty value or one that is not AES text of this key.
        /// </summary>
        public static string AESDecrypt(string text, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (ICryptoTransform transform = CreateAes(key).CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}

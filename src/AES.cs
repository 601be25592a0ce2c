using System;
using System.Security.Cryptography;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// AES with a text key, Base64 out. The same text always gives the same result, so the server
    /// can compare the stored password with the one a login sends.
    /// </summary>
    public static class AES
    {
        public const string AES_KEY = "renvolin_image_translate_key_256";

        public static string Encrypt(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                var plain = Encoding.UTF8.GetBytes(text);
                using (var encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}

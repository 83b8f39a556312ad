// Stand-in for the Evterel.Encrypt helper library (no registry serves it): DES on System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evterel.Encrypt
{
    public static class EncryptHelper
    {
        /// <summary>DES-CBC with the key's first 8 bytes as key and IV; the result is Base64.</summary>
        public static string DesEncrypt(string text, string key)
        {
            using (DES des = Create(key))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DesDecrypt(string cipherText, string key)
        {
            using (DES des = Create(key))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static DES Create(string key)
        {
            byte[] k = new byte[8];
            Array.Copy(Encoding.UTF8.GetBytes(key), k, System.Math.Min(8, Encoding.UTF8.GetByteCount(key)));
            DES des = DES.Create();
            des.Key = k;
            des.IV = k;
            return des;
        }
    }
}

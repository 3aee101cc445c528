using OPI;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OfficeAPI
{
    /// <summary>
    /// Encrypts the secrets of the settings file (passwords, API key) with AES and a key held
    /// here. The clear text is marked before encryption, so DecryptString can tell a value it
    /// wrote from plain text: anything else gives "".
    /// </summary>
    public static class EncryptionDecryption
    {
        private const string Marker = "SVR:";
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("S7v!R1oP0rt4l-0ff1c3M4n4g3r#2k19");

        public static string EncryptString(string plain)
        {
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    aes.GenerateIV();
                    using (var output = new MemoryStream())
                    {
                        output.Write(aes.IV, 0, aes.IV.Length);
                        using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            byte[] data = Encoding.UTF8.GetBytes(Marker + plain);
                            crypto.Write(data, 0, data.Length);
                        }
                        return Convert.ToBase64String(output.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(EncryptionDecryption), ex);
                return string.Empty;
            }
        }

        public static string DecryptString(string cipher)
        {
            try
            {
                if (string.IsNullOrEmpty(cipher))
                    return string.Empty;
                byte[] data = Convert.FromBase64String(cipher);
                if (data.Length < 32 || data.Length % 16 != 0)
                    return string.Empty;
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    byte[] iv = new byte[16];
                    Array.Copy(data, iv, 16);
                    aes.IV = iv;
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        string plain = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                        return plain.StartsWith(Marker, StringComparison.Ordinal) ? plain.Substring(Marker.Length) : string.Empty;
                    }
                }
            }
            catch (Exception)
            {
                // Plain text, or a value from another key, does not decrypt.
                return string.Empty;
            }
        }
    }
}

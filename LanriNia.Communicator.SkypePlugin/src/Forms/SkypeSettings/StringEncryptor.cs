/*
 * Reversibly turns strings into base64 cipher text for storage in settings and back. Each
 * direction builds a fresh PBKDF2 byte source from the same fixed secret and salt, takes its first
 * 32 bytes as the Rijndael key and the next 16 as the IV, and streams the bytes through a
 * CryptoStream into memory; because those inputs never change, Decrypt recovers what Encrypt
 * produced.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanriNia.Communicator.SkypePlugin.Forms.SkypeSettings
{
    public static class StringEncryptor
    {
        private const string EncryptionSecret = "ENCRYPTION_SECRET_PLACEHOLDER";

        public static string Encrypt(this string clearText)
        {
            // Null and empty both give an empty string, which is how an empty password is stored.
            if (string.IsNullOrEmpty(clearText))
            {
                return string.Empty;
            }

            // UTF-16 takes two bytes per character: a five-character password becomes 10 bytes,
            // default PKCS7 padding fills one 16-byte block, and base64 gives 24 characters.
            var clearBytes = Encoding.Unicode.GetBytes(clearText);
            var deriveObject = CreateDeriveBytes();
            // Despite its name this 32-byte value is used as the key, which selects 256-bit
            // Rijndael.
            var salt = deriveObject.GetBytes(32);
            var iv = deriveObject.GetBytes(16);
            var encryptedBytes = Encrypt(clearBytes, salt, iv);

            return Convert.ToBase64String(encryptedBytes);
        }

        public static string Decrypt(this string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return string.Empty;
            }

            // Text that is not valid base64 throws FormatException here.
            var cipherBytes = Convert.FromBase64String(cipherText);
            var deriveObject = CreateDeriveBytes();
            var salt = deriveObject.GetBytes(32);
            var iv = deriveObject.GetBytes(16);
            var decryptedBytes = Decrypt(cipherBytes, salt, iv);

            return Encoding.Unicode.GetString(decryptedBytes);
        }

        private static byte[] Decrypt(byte[] cipherData, byte[] key, byte[] iv)
        {
            var ms = new MemoryStream();
            var alg = Rijndael.Create();
            
            alg.Key = key;
            alg.IV = iv;
            var cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // Closing flushes the final padded block into the memory stream; calling ToArray
            // before it would drop that block.
            cs.Close();
            var decryptedData = ms.ToArray();

            return decryptedData;
        }

        private static byte[] Encrypt(byte[] clearData, byte[] key, byte[] iv)
        {
            var ms = new MemoryStream();
            var alg = Rijndael.Create();

            alg.Key = key;
            alg.IV = iv;
            var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();
            var encryptedData = ms.ToArray();

            return encryptedData;
        }

        private static Rfc2898DeriveBytes CreateDeriveBytes()
        {
            var deriveBytes = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

            return new Rfc2898DeriveBytes(EncryptionSecret, deriveBytes);
        }
    }
}

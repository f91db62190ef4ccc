/*
 * Encrypts text with AES under a 256-bit key made by hashing the key string with SHA-256, so a key
 * string of any length gives the 32 bytes AES needs. EncryptString puts a fresh IV in front of the
 * cipher bytes and Base64-encodes both together. DecryptString reads the first 16 bytes back as
 * the IV and decrypts the rest, so both calls need the same key text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AktualizatorKursuWalut.Controllers
{
    /// <summary>
    /// Szyfrowanie AES tekstu do Base64; losowy wektor IV stoi na początku szyfrogramu.
    /// Pusty tekst zostaje pusty w obie strony.
    /// </summary>
    public static class AES
    {
        public static string EncryptString(string key, string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return "";
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                // A new random IV on each call means the same text encrypted twice gives different
                // output.
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    // With the default CBC mode and PKCS7 padding, 5 bytes of text become one
                    // 16-byte block, so the Base64 result carries 32 bytes including the IV.
                    byte[] cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }

        public static string DecryptString(string key, string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return "";
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                // The IV is 16 bytes, the AES block size, and the ciphertext is everything after
                // it.
                aes.IV = data.Take(16).ToArray();
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }

        //Klucz 256-bitowy wyliczony z tekstu klucza
        private static byte[] KeyBytes(string key)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        }
    }
}

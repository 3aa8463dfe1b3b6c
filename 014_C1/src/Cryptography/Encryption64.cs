/*
 * Encrypts and decrypts strings with DES, exchanging ciphertext as Base64. Both methods build the
 * key the same way, from the first eight characters of a caller-supplied string, and both use the
 * same fixed class-wide IV, so text encrypted by one decrypts with the other. Neither method
 * throws: each catches any exception and returns its message, so an error comes back as an
 * ordinary string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace C1.Cryptography
{
    internal class Encryption64
    {
        /// <summary>
        /// Both directions share this IV, so changing it makes every string encrypted earlier fail
        /// to decrypt.
        /// </summary>
        private static byte[] IV = new byte[8]
        {
            (byte) 18,
            (byte) 52,
            (byte) 86,
            (byte) 120,
            (byte) 144,
            (byte) 171,
            (byte) 205,
            (byte) 239
        };

        internal static string Decrypt(string stringToDecrypt, string encryptionKey)
        {
            try
            {
                // PadRight(8) keeps Substring(0, 8) from throwing on short keys. For example,
                // "abc" becomes "abc" plus five spaces. Longer keys are truncated, so
                // "password123" and "password" give the same key. Non-ASCII characters encode to
                // more than one UTF-8 byte, which gives a key longer than eight bytes and ends in
                // the catch.
                encryptionKey = encryptionKey.PadRight(8);
                byte[] bytes = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] buffer = Convert.FromBase64String(stringToDecrypt);
                MemoryStream memoryStream = new MemoryStream();
                ICryptoTransform Transform = cryptoServiceProvider.CreateDecryptor(bytes, Encryption64.IV);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, Transform, CryptoStreamMode.Write);
                cryptoStream.Write(buffer, 0, buffer.Length);
                // FlushFinalBlock processes the last padded block. Without it the final bytes
                // never reach memoryStream.
                cryptoStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            catch (Exception ex)
            {
                // A malformed Base64 input, a null argument or a wrong key (bad padding) all end
                // up here.
                return ex.Message;
            }
        }

        internal static string Encrypt(string stringToEncrypt, string encryptionKey)
        {
            try
            {
                // Key derivation matches Decrypt exactly, which is what makes the round trip work.
                encryptionKey = encryptionKey.PadRight(8);
                byte[] bytes1 = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] bytes2 = Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream memoryStream = new MemoryStream();
                ICryptoTransform Transform = cryptoServiceProvider.CreateEncryptor(bytes1, Encryption64.IV);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, Transform, CryptoStreamMode.Write);
                cryptoStream.Write(bytes2, 0, bytes2.Length);
                cryptoStream.FlushFinalBlock();
                return Convert.ToBase64String(memoryStream.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}

/*
 * Encrypts and decrypts UTF-8 strings with DES in the provider's default CBC mode and carries the
 * ciphertext as Base64 text. Both methods build the key the same way and share one fixed IV, so
 * only the same key string reverses Encrypt's output.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace C1.Cryptography
{
    internal class Encryption64
    {
        static byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
        #region Decrypt
        /// <summary>
        /// Any failure gives null: a null argument, text that is not Base64, or a wrong key, which
        /// typically shows up as invalid padding.
        /// </summary>
        internal static string Decrypt(string stringToDecrypt, string encryptionKey)
        {
            string result = null;

            try
            {
                // The key is padded with spaces and cut to eight characters, so "abc" becomes
                // "abc" plus five spaces and "longerkey1" becomes "longerke". Non-ASCII characters
                // give more than eight bytes, which DES rejects.
                encryptionKey = encryptionKey.PadRight(8);
                byte[] key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Convert.FromBase64String(stringToDecrypt);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // This writes out the last block and removes its padding. Without it, the end of
                // the plaintext would be missing.
                cs.FlushFinalBlock();
                result = Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }
        #endregion
        #region Encrypt
        internal static string Encrypt(string stringToEncrypt, string encryptionKey)
        {
            string result = null;

            try
            {
                encryptionKey = encryptionKey.PadRight(8);
                byte[] key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                // Padding fills whole 8-byte blocks, so "hello" (5 bytes) gives 8 bytes, which is
                // 12 Base64 characters.
                result = Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return result;
        }
        #endregion
    }
}

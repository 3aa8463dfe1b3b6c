/*
 * Formats byte arrays as hex text, 16 bytes per line, each byte as two uppercase hex digits
 * followed by a space. Long arrays are shortened to their first and last 96 bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Ionic.Zip
{   
    internal class Util
    {
        /// <summary>
        /// Converts a byte array to a hex string.
        /// </summary>
        /// <param name="b">the byte array to convert</param>
        /// <returns>the hex string</returns>
        internal static string FormatByteArray (byte[] b)
        {
            // 96 bytes are shown from each end, so arrays shorter than 192 bytes are printed in
            // full.
            int limit= 96;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(limit*2);
            int i=0;

            // Arrays of 0 to 191 bytes take this branch. An empty array gives an empty string.
            if (limit*2 > b.Length)
            {
                for (i=0; i < b.Length; i++)
                {
                    if ((i != 0) && (i % 16 == 0))
                        sb.Append("\n");
                    sb.Append(String.Format("{0:X2} ", b[i]));
                }
            }
            else
            {
                // For arrays of 192 bytes or more, the first 96 bytes are printed. For example, a
                // 300-byte array prints bytes 0 to 95, then a note for the 108 skipped bytes, then
                // bytes 204 to 299.
                for (i=0; i < limit; i++)
                {
                    if ((i != 0) && (i % 16 == 0))
                        sb.Append("\n");
                    sb.Append(String.Format("{0:X2} ", b[i]));
                }

                // At exactly 192 bytes no note is added, since the first and last 96 bytes
                // together cover the whole array.
                if (b.Length > limit*2)
                    sb.Append(String.Format("\n   ...({0} other bytes here)....\n", b.Length - limit*2));

                for (i=0; i < limit; i++)
                {
                    if ((i != 0) && (i % 16 == 0))
                        sb.Append("\n");
                    // The index b.Length - limit + i runs over the final 96 bytes.
                    sb.Append(String.Format("{0:X2} ", b[b.Length - limit+i]));
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Formats only the first limit bytes. Array.Copy throws ArgumentException if limit exceeds
        /// b.Length.
        /// </summary>
        internal static string FormatByteArray(byte[] b, int limit)
        {
            byte[] buff = new byte[limit];
            Array.Copy(b, 0, buff, 0, limit);
            return FormatByteArray(buff);
        }

    }
}

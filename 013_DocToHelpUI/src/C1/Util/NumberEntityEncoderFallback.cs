using System;
using System.Text;
using System.Web;

namespace C1.Util
{
    /// <summary>
    /// An encoder fallback that writes each character the code page can't encode as a decimal
    /// numeric character reference, e.g. a char with value 8364 becomes "&amp;#8364;".
    /// </summary>
    internal class NumberEntityEncoderFallback : EncoderFallback
    {
        // Extract Encoding through this static method
        internal static Encoding GetEncoding(int codePage)
        {
            Encoding enc = Encoding.GetEncoding(codePage);   // Get Actual Encoding
            // Cloning leaves the shared Encoding instance from GetEncoding unchanged.
            enc = (Encoding)enc.Clone();                     // Make Unlocked Copy of Encoding
            enc.EncoderFallback = new NumberEntityEncoderFallback();
            return enc;                                      // Return Encoding
        }
        public NumberEntityEncoderFallback()
            : base() { }                                     // Constructor
        public override EncoderFallbackBuffer CreateFallbackBuffer()
        {
            return new NumberEntityEncoderFallbackBuffer();  // Return Fallback Buffer
        }
        public override int MaxCharCount
        {
            //Worst case is surrogate pair, which results in &#xxxxxx;&#xxxxxx;  = 8 chars
            get { return 8; }
        }
    }

    internal sealed class NumberEntityEncoderFallbackBuffer : EncoderFallbackBuffer
    {
        private string strFallback = String.Empty;
        private int fallbackCount = -1;
        private int fallbackIndex = -1;


        public NumberEntityEncoderFallbackBuffer()
            : base() { }                                             // Constructor

        public override bool Fallback(char charUnknown, Int32 index)
        {
            // This throws only while characters of the previous replacement are still unread. Once
            // they are consumed the count is 0 or less.
            if (fallbackCount >= 1)                                  // Not handling recursive calls
                throw new Exception("Recursive Fallback Exception"); // Throw Exception

            // For example, value 1234 gives "&#1234;", which is 7 characters.
            strFallback = String.Format("&#{0};", (int)charUnknown);    // Create HTML Tag

            fallbackCount = strFallback.Length;                                 // Reset Fallback Count
            // Starting at -1 makes the first GetNextChar read index 0.
            fallbackIndex = -1;                                                // Reset Fallback Index
            return (fallbackCount != 0);                                        // Return True if there Are Characters
        }

        public override bool Fallback(char charUnknownHigh, char charUnknownLow, Int32 index)
        {
            if (fallbackCount >= 1)                                  // Not handling recursive calls
                throw new Exception("Recursive Fallback Exception"); // Throw Exception

            // The surrogate pair is written as one reference to its code point, e.g. high 55357
            // and low 56832 give "&#128512;".
            strFallback = String.Format("&#{0};", Char.ConvertToUtf32(charUnknownHigh, charUnknownLow));  // Create HTML Tag

            fallbackCount = strFallback.Length;                                 // Reset Fallback Count
            fallbackIndex = -1;                                                // Reset Fallback Index
            return (fallbackCount != 0);                                        // Return True if there Are Characters
        }

        public override char GetNextChar()
        {
            // After the last character the count goes negative, and '\0' signals the end to the
            // encoder.
            this.fallbackCount--;                        // Reduce Fallback Count
            this.fallbackIndex++;                        // Advance Fallback Array Index

            if (fallbackCount < 0)                       // If Fallback Count is Negative
                return '\0';                             // Return Null Character
            else                                         // Otherwise
                return strFallback[this.fallbackIndex];  // Return Current Fallback Array Index
        }

        public override bool MovePrevious()
        {
            // Steps back one character, and returns false before the first one.
            if (this.fallbackCount >= -1 && this.fallbackIndex >= 0)   // If Characters Are Available
            {
                this.fallbackIndex--;                                // Reduce Fallback Array Index
                this.fallbackCount++;                                // Increase Fallback Count
                return true;                                         // Return True
            }
            else                                                     // Otherwise
                return false;                                        // Return False
        }

        public override int Remaining
        {
            get
            {
                // Never negative, even after the '\0' end marker has been read.
                if (this.fallbackCount > 0)                          // If Fallback Count is Positive
                    return this.fallbackCount;                       // Return Current Fallback Count
                else                                                 // Otherwise
                    return 0;                                        // Return Zero
            }
        }
    }
}

using System;
using System.Text;

namespace C1.Util
{
	/// <summary>
	/// Equivalent of standart Encoder.Fallback property, which overides original queer encoder 'bottleneck'
	/// </summary>
	internal class NumberEntityEncoderFallback : EncoderFallback
	{
		/// <summary>
		/// Gives a copy of a code-page encoding in which unencodable characters become numeric
		/// entities. The clone is needed because the shared instance is read-only.
		/// </summary>
		internal static Encoding GetEncoding(int codePage)
		{
			Encoding enc = System.Text.Encoding.GetEncoding(codePage);
			enc = (Encoding)enc.Clone();
			enc.EncoderFallback = new NumberEntityEncoderFallback(); 
			return enc;
		}

		public override EncoderFallbackBuffer CreateFallbackBuffer()
		{
			return new NumberEntityEncoderFallbackBuffer();
		}

		public override int MaxCharCount
		{
			// Must cover the longest replacement string, or the encoder can reject it.
			get
			{
				// We use up to 8 chars as our fallbacks
				return 8;
			}
        }
    }
    /// <summary>
    /// Intersting way to correct output: series of NumberEntityEncoderFallbackBuffer.Fallback() (to single Char) -> NumberEntityEncoderFallbackBuffer.GetNextChar()
    /// </summary>
    internal sealed class NumberEntityEncoderFallbackBuffer : EncoderFallbackBuffer
    {
        // Replacement string
        string strFallback = String.Empty;

        // Current index into our fallback string
        int fallbackCount = -1;
        int fallbackIndex = -1;
        
        public NumberEntityEncoderFallbackBuffer()
        {
        }

        // Fallback
        public override bool Fallback(char charUnknown, int index)
        {
            // Double fallback not allowed
            if (fallbackCount >= 1)
            {
                throw new Exception("Recursive Fallback Exception");
            }
            // For example, U+00E9 becomes "&#233;", 6 chars. A second fallback while chars are
            // still pending throws.
            strFallback = String.Format("&#{0};", (int)charUnknown);
            fallbackCount = strFallback.Length;
            fallbackIndex = -1;
            return fallbackCount != 0;
		}

        // Fallback
        public override bool Fallback(char charUnknownHigh, char charUnknownLow, int index)
        {
            // Double fallback not allowed
            if (fallbackCount >= 1)
            {
                throw new Exception("Recursive Fallback Exception");
            }
            // output is one entity for the combined code point.
            strFallback = String.Format("&#{0};", Char.ConvertToUtf32(charUnknownHigh, charUnknownLow));
            fallbackCount = strFallback.Length;
            fallbackIndex = -1;
            return fallbackCount != 0;
        }

        // Get next character
        public override char GetNextChar()
        {
			// Back up one
            fallbackCount--;
            // The count and index move together. Once the count goes below zero, '\0' tells the
            // encoder the buffer is empty.
            fallbackIndex++;

            // Return it, if it was the end then return \0
            if (fallbackCount < 0)
			{
                return '\0';
			}
            return strFallback[fallbackIndex];
        }

        // Back up a character.  We're overriding, have to do this.
        public override bool MovePrevious()
        {
            // Back up one if we're not already at the start
            if (fallbackCount >= (-1) && fallbackIndex >= 0)
            {
                fallbackIndex--;
                fallbackCount++;
                return true;
            }
            return false;
        }

        // How many characters left to output?
        public override int Remaining
        {
            // Return our count
            get
            {
                // After the end the count is -1, so it is clamped to zero.
                if (fallbackCount < 0)
                {
                    return (0);
                }
                return fallbackCount;
            }
        }
    }
}

/*
 * Converts bytes to text over a 20-character alphabet and back, moving SHIFT bits per character
 * through an int buffer. The static constructor derives MASK and SHIFT from the alphabet length
 * and fills CHAR_MAP for decoding, so both directions depend on DIGITS alone. Decode trims its
 * input, strips separators and upper-cases it before mapping each character.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal static class Base32
    {
        public class DecodeException : Exception
        {
            internal DecodeException(string message) : base(message) { }
        }

        /// <summary>
        /// With 20 digits, MASK is 19 and SHIFT is 2, since 20 is binary 10100 with two trailing
        /// zeros.
        /// </summary>
        private static readonly char[] DIGITS;
        private static readonly int MASK;
        private static readonly int SHIFT;
        private static readonly Dictionary<char, int> CHAR_MAP = new Dictionary<char, int>();
        private const string SEPARATOR = "-";

        static Base32()
        {
            DIGITS = "qwertyuiasdfghjk4567".ToCharArray();
            MASK = DIGITS.Length - 1;
            SHIFT = NumberOfTrailingZeros(DIGITS.Length);
            for (int i = 0; i < DIGITS.Length; i++)
            {
                CHAR_MAP[DIGITS[i]] = i;
            }
        }

        /// <summary>
        /// Counts trailing zero bits by narrowing the search window: each left shift that leaves
        /// the value non-zero means the lowest set bit lies in the lower bits, so n drops. For 20,
        /// n goes 31, 15, 7, 3 and stays 3 at the shift by 2; the final step then subtracts 1,
        /// giving 2. Zero returns 32.
        /// </summary>
        private static int NumberOfTrailingZeros(int i)
        {
            int y;
            if (i == 0) return 32;
            int n = 31;
            y = (int) (i << 16); if (y != 0) { n = n - 16; i = y; }
            y = (int) (i << 8); if (y != 0) { n = n - 8; i = y; }
            y = (int) (i << 4); if (y != 0) { n = n - 4; i = y; }
            y = (int) (i << 2); if (y != 0) { n = n - 2; i = y; }
            return n - (int)(((uint)(i << 1)) >> 31);
        }

        public static byte[] Decode(string encoded)
        {
            encoded = encoded.Trim().Replace(SEPARATOR, "");
            encoded = Regex.Replace(encoded, @"[\s]+$", ""); // remove newline/whitespace at the end
            encoded = encoded.ToUpper(); // ensure it is all caps
            if (encoded.Length == 0)
            {
                return new byte[0];
            }

            int inLength = encoded.Length;
            // Each character yields SHIFT bits, so with SHIFT 2, four characters make one byte;
            // leftover bits short of 8 are dropped.
            int outLength = (inLength * SHIFT) / 8;
            byte[] result = new byte[outLength];
            int buffer = 0;
            int next = 0;
            int bitsLeft = 0;
            char[] chars = encoded.ToCharArray();
            foreach (char c in chars)
            {
                // The lookup uses the upper-cased character, and anything outside CHAR_MAP stops
                // decoding with DecodeException.
                if (!CHAR_MAP.ContainsKey(c))
                {
                    throw new DecodeException("Illegal character: " + c);
                }

                buffer = buffer << SHIFT;
                buffer |= CHAR_MAP[c] & MASK;
                bitsLeft += SHIFT;
                if (bitsLeft >= 8)
                {
                    result[next++] = (byte)(buffer >> (bitsLeft - 8));
                    bitsLeft -= 8;
                }
            }
            return result;
        }

        public static string Encode(byte[] data, bool padded = false)
        {
            if (data.Length == 0)
            {
                return "";
            }
            else if (data.Length >= (1 << 28))
            {
                // The computation below will fail, so don't do it.
                throw new ArgumentOutOfRangeException("data.length >= (1 << 28)");
            }
            // Rounds up to whole characters; with SHIFT 2 this gives four characters per byte, so
            // 3 bytes give 12.
            int outputLength = ((data.Length * 8) + SHIFT - 1) / SHIFT;
            StringBuilder result = new StringBuilder(outputLength);

            int buffer = data[0];
            int next = 1;
            int bitsLeft = 8;
            while (bitsLeft > 0 || next < data.Length)
            {
                if (bitsLeft < SHIFT)
                {
                    if (next < data.Length)
                    {
                        buffer = buffer << 8;
                        buffer |= data[next++] & 0xff;
                        bitsLeft += 8;
                    }
                    else
                    {
                        // The input is used up but some bits remain, so zero bits are shifted in
                        // to fill the last character.
                        int pad = SHIFT - bitsLeft;
                        buffer = buffer << pad;
                        bitsLeft += pad;
                    }
                }
                // MASK 19 keeps bits 0, 1 and 4 of the shifted buffer, so the index is always one
                // of 0 to 3 or 16 to 19.
                int index = MASK & (buffer >> (bitsLeft - SHIFT));
                bitsLeft -= SHIFT;
                result.Append(DIGITS[index]);
            }
            if (padded)
            {
                // Pads with '1' up to a multiple of 8 characters, so 12 characters gain 4.
                int mod = result.Length % 8;
                int padding = mod == 0 ? 0 : 8 - mod;
                if (padding > 0)
                {
                    result.Append(new string('1', padding));
                }
            }
            return result.ToString();
        }
    }
}

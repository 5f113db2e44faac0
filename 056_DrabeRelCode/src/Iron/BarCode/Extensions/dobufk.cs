/*
 * Converts between byte arrays and text written in an alphabet loaded from a lookup string,
 * packing a fixed number of bits into each character. The static constructor sets up shared state
 * used by both directions: the alphabet, a mask, bitsPerChar and a reverse map from character to
 * index. bitsPerChar is the number of trailing zero bits in the alphabet length, which equals log2
 * of that length when the length is a power of two. Decoding raises ikedbc for a character not in
 * the map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
namespace Iron.BarCode.Extensions
{
    internal static class dobufk
    {
        /// <summary>
        /// Raised by mcyniv when an input character is not found in the alphabet map.
        /// </summary>
        public class ikedbc : Exception
        {
            internal ikedbc(string message)
                : base(message)
            {
            }
        }
        private static readonly char[] alphabet;
        private static readonly int mask;
        private static readonly int bitsPerChar;
        private static readonly Dictionary<char, int> charMap;
        private const string Separator = "-";
        static dobufk()
        {
            charMap = new Dictionary<char, int>();
            alphabet = dobulm.cqlxam(57585).ToCharArray();
            mask = alphabet.Length - dobuln.cqlxap(0);
            bitsPerChar = CountTrailingZeros(alphabet.Length);
            // Builds the reverse map; a character that appears twice in the alphabet keeps its
            // later index.
            for (int index = dobuln.cqlxap(1); index < alphabet.Length; index = index + dobuln.cqlxap(0))
            {
                charMap[alphabet[index]] = index;
            }
        }
        /// <summary>
        /// Counts trailing zero bits by binary search: each step shifts left by a constant and, if
        /// bits remain, subtracts that amount from the running count, and the last step adjusts by
        /// the top bit. For an alphabet of 32 characters the result is 5. A zero input returns a
        /// separate constant.
        /// </summary>
        private static int CountTrailingZeros(int value)
        {
            if (value == 0)
            {
                return dobuln.cqlxap(17);
            }
            int shifted;
            int count = dobuln.cqlxap(16);
            if ((uint)(shifted = value << dobuln.cqlxap(20)) > 0u)
            {
                count -= dobuln.cqlxap(20);
                value = shifted;
            }
            if ((uint)(shifted = value << dobuln.cqlxap(19)) > 0u)
            {
                count -= dobuln.cqlxap(19);
                value = shifted;
            }
            if ((uint)(shifted = value << dobuln.cqlxap(3)) > 0u)
            {
                count -= dobuln.cqlxap(3);
                value = shifted;
            }
            if ((uint)(shifted = value << dobuln.cqlxap(2)) > 0u)
            {
                count -= dobuln.cqlxap(2);
                value = shifted;
            }
            return count - ((value << dobuln.cqlxap(0)) >>> dobuln.cqlxap(16));
        }
        /// <summary>
        /// Decodes text: trims it, removes a separator and any characters matched by a pattern, and
        /// uppercases it, so letters in the alphabet must be stored in upper case. Each character's
        /// index is shifted into an int buffer, and a byte is emitted whenever enough bits have
        /// gathered. The output length is the character count times bitsPerChar divided by a
        /// constant, rounded down, so leftover bits at the end are dropped.
        /// </summary>
        public static byte[] mcyniv(string input)
        {
            input = input.Trim().Replace(dobulm.cqlxam(58148), "");
            input = Regex.Replace(input, dobulm.cqlxam(58170), "");
            input = input.ToUpper();
            if (input.Length == 0)
            {
                return new byte[dobuln.cqlxap(1)];
            }
            int length = input.Length;
            int byteCount = length * bitsPerChar / dobuln.cqlxap(19);
            byte[] result = new byte[byteCount];
            int buffer = dobuln.cqlxap(1);
            int outIndex = dobuln.cqlxap(1);
            int bitsLeft = dobuln.cqlxap(1);
            char[] chars = input.ToCharArray();
            for (int i = dobuln.cqlxap(1); i < chars.Length; i += dobuln.cqlxap(0))
            {
                char c = chars[i];
                if (!charMap.ContainsKey(c))
                {
                    throw new ikedbc(dobulm.cqlxam(58112) + c.ToString());
                }
                // Each emitted byte is read only from the bits just below bitsLeft, so older bits
                // shifted out of the int are no longer needed.
                buffer = buffer << (bitsPerChar & dobuln.cqlxap(16));
                buffer |= (charMap[c] & mask);
                bitsLeft += bitsPerChar;
                if (bitsLeft >= dobuln.cqlxap(19))
                {
                    byte[] target = result;
                    int position = outIndex;
                    outIndex = position + dobuln.cqlxap(0);
                    target[position] = (byte)(buffer >> ((bitsLeft - dobuln.cqlxap(19)) & dobuln.cqlxap(16)));
                    bitsLeft -= dobuln.cqlxap(19);
                }
            }
            return result;
        }
        /// <summary>
        /// Encodes bytes: the buffer starts with the first byte and takes in another whenever fewer
        /// than bitsPerChar unread bits remain. Each step uses the top bitsPerChar unread bits as
        /// an alphabet index. When the bytes run out, the remainder is shifted left to fill one
        /// last character. Empty input returns an empty string, and input at or above a constant
        /// length throws.
        /// </summary>
        public static string mcyniw(byte[] data, bool padOutput = false)
        {
            if (data.Length == 0)
            {
                return "";
            }
            if (data.Length >= dobuln.cqlxap(1080))
            {
                throw new ArgumentOutOfRangeException(dobulm.cqlxam(58231));
            }

            // Ceiling division of the total bit count by bitsPerChar, so the builder is sized for
            // every character produced.
            int capacity = (data.Length * dobuln.cqlxap(19) + bitsPerChar - dobuln.cqlxap(0)) / bitsPerChar;
            StringBuilder stringBuilder = new StringBuilder(capacity);
            int buffer = data[dobuln.cqlxap(1)];
            int next = dobuln.cqlxap(0);
            int bitsLeft = dobuln.cqlxap(19);

            while (bitsLeft > dobuln.cqlxap(1) || next < data.Length)
            {
                if (bitsLeft < bitsPerChar)
                {
                    if (next < data.Length)
                    {
                        buffer <<= dobuln.cqlxap(19);
                        buffer |= data[next++] & dobuln.cqlxap(18);
                        bitsLeft += dobuln.cqlxap(19);
                    }
                    else
                    {
                        int pad = bitsPerChar - bitsLeft;
                        buffer <<= (pad & dobuln.cqlxap(16));
                        bitsLeft += pad;
                    }
                }

                int index = mask & (buffer >> ((bitsLeft - bitsPerChar) & dobuln.cqlxap(16)));
                bitsLeft -= bitsPerChar;
                stringBuilder.Append(alphabet[index]);
            }

            // Appends fill characters up to the next multiple of a constant length; when the
            // length is already a multiple, the computed padding equals that constant and the
            // ternary substitutes another constant count.
            if (padOutput)
            {
                int padding = dobuln.cqlxap(19) - stringBuilder.Length % dobuln.cqlxap(19);
                if (padding > dobuln.cqlxap(1))
                {
                    stringBuilder.Append(new string((char)dobuln.cqlxap(1081), ((padding == dobuln.cqlxap(19)) ? dobuln.cqlxap(1) : padding)));
                }
            }

            return stringBuilder.ToString();
        }
    }
}

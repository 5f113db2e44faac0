using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Maps 5 bits to each character. Decode also accepts dashes, whitespace and lower case, but
    /// not '=' padding.
    /// </summary>
    internal static class Base32
    {
        /// <summary>
        /// Bits in each identifying character e.g. 5
        /// </summary>
        private static readonly int bits_per_character;
        /// <summary>
        /// Max integer representable by this Base32 encoding. Min is 0.
        /// </summary>
        private static readonly int bit_mask;
        private static readonly char[] characters;

        private static readonly System.Collections.Generic.Dictionary<char, int> characterLookupTable = new System.Collections.Generic.Dictionary<char, int>();

        private const string separator = "-";

        static Base32()
        {
            characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".ToCharArray();
            // 32 - 1 = 31, a mask of the low 5 bits. This holds only because the alphabet length
            // is a power of two.
            bit_mask = characters.Length - 1;
            // CountTrailingZeros(32) returns 5, giving the bits per character.
            bits_per_character = CountTrailingZeros(characters.Length);
            for (var i = 0; i < characters.Length; i++)
            {
                characterLookupTable[characters[i]] = i;
            }
        }

        /// <summary>
        /// Returns the index of the lowest set bit of a nonzero n, e.g. 32 gives 5 and 12 gives 2.
        /// Zero gives 32. Each step relies on unchecked left shifts dropping the high bits.
        /// </summary>
        private static int CountTrailingZeros(int n)
        {
            if (n == 0)
            {
                return 32;
            }

            int pos;
            int returnValue = 31;

            // binary search for the lowest set bit
            pos = n << 16;
            if (pos != 0)
            {
                returnValue -= 16;
                n = pos;
            }

            pos = n << 8;
            if (pos != 0)
            {
                returnValue -= 8;
                n = pos;
            }

            pos = n << 4;
            if (pos != 0)
            {
                returnValue -= 4;
                n = pos;
            }

            pos = n << 2;
            if (pos != 0)
            {
                returnValue -= 2;
                n = pos;
            }

            return returnValue - (int)((uint)(n << 1) >> 31);
        }

        /// <summary>
        /// Get the binary data from a Base32 encoded string
        /// </summary>
        /// <param name="encoded">The Base32 encoded string</param>
        /// <returns>The raw binary data, without any Base32 encoding</returns>
        public static byte[] Decode(string encoded)
        {
            // remove dashes and whitespace
            encoded = encoded.Trim().Replace(separator, "");
            encoded = System.Text.RegularExpressions.Regex.Replace(encoded, "\\s", "");
            encoded = encoded.ToUpper();
            if (encoded.Length == 0)
            {
                return new byte[0];
            }

            var encoded_length = encoded.Length;
            // each character is 5 bits of original binary
            // every 8 bits in binary output requires one character (ie 1:1.6)
            var n_bytes = (encoded_length * bits_per_character) / 8;

            byte[] binary = new byte[n_bytes];

            var bufferIndex = 0;
            var byteIndex = 0;

            var bits_in_buffer = 0;

            foreach (var c in encoded.ToCharArray())
            {
                // Any '=' padding left in the input is not in the table, so padded input throws
                // here.
                if (!characterLookupTable.ContainsKey(c))
                {
                    throw new Base32Exception("Unexpected character used in base 32 encoding: " + c);
                }

                // Older bits shift off the top in unchecked int arithmetic. At most 12 unread bits
                // are ever needed, so the byte cast below still gets the right bits.
                bufferIndex <<= bits_per_character;
                // Take the value of our current character, and fill the empty spaces with it using an or statement
                // returns 5 bit value (ie max 2^5 = 32)
                bufferIndex |= characterLookupTable[c] & bit_mask;
                // At the end of the loop, we add however much we have in the buffer to count the total amount
                bits_in_buffer += bits_per_character;

                // Look for 8bit boundaries, ie a byte can be written
                if (bits_in_buffer >= 8)
                {
                    // Write the highest order bits to our byte array.
                    binary[byteIndex++] = (byte)(bufferIndex >> (bits_in_buffer - 8));
                    // We've already extracted these bits, the remainder is shifted on the next loop.
                    bits_in_buffer -= 8;
                }
            }

            return binary;
        }

        /// <summary>
        /// Convert raw binary data to a Base32 encoded string
        /// </summary>
        /// <param name="binary">Raw binary data, without any Base32 encoding</param>
        /// <param name="padding">If true, add string to make output correct length.
        /// Should not be required.</param>
        /// <returns>A string of Base32 representing the input binary data</returns>
        public static string Encode(byte[] binary, bool padding = false)
        {
            if (binary.Length == 0)
            {
                return "";
            }

            // At 2^28 bytes, Length * 8 reaches 2^31 and would overflow int in the character count
            // below.
            if (binary.Length >= 268435456)
            {
                throw new ArgumentOutOfRangeException("Our stupid algo cannot handle this much data. Please chunk up your input");
            }

            // Work out how many bits we want
            // 8 bits in each byte
            // have a character for each 5 bits in input
            var n_characters = (binary.Length * 8 + bits_per_character - 1) / bits_per_character;

            // Rounds up: 5 bytes give 8 characters and 1 byte gives 2.
            var encoding_builder = new System.Text.StringBuilder(n_characters);

            /* Each iteration:
             * while enough bits in buffer: output character
             * while buffer is too small: pull in next byte from binary input. 
             * We need enough such bytes so total bits available is min 5, ie BITS_PER_CHARACTER
             */
            int cache = binary[0];

            var index = 1;
            // the bits to lookup in the character map
            var next_character = 0;
            // "Size" of the cache in bits
            var cache_size = 8;
            // Continues until both input and buffered bits are used up. Only the low cache_size
            // bits of cache are meaningful.
            while (cache_size > 0 || index < binary.Length)
            {
                if (cache_size < bits_per_character)
                {
                    if (index < binary.Length)
                    {
                        cache <<= 8;
                        // ensure its treated as unsigned
                        cache |= binary[index++] & 0xff;
                        cache_size += 8;
                    }
                    else
                    {
                        // Last byte: pad the remaining bits
                        var remainder = bits_per_character - cache_size;
                        // Zero-fills the low bits so the last character holds the remaining bits
                        // left-aligned. For a single byte, the second character is its low 3 bits
                        // plus 2 zero bits.
                        cache <<= remainder;
                        cache_size += remainder;
                    }
                }

                next_character = bit_mask & (cache >> (cache_size - bits_per_character));
                cache_size -= bits_per_character;

                encoding_builder.Append(characters[next_character]);
            }

            if (padding)
            {
                /* Pad to 8 characters - this is encoded as "=". */
                var zeroes = 8 - encoding_builder.Length % 8;
                // zeroes ranges from 1 to 8, and 8 means the length is already a multiple of 8, so
                // nothing is appended. For example, 2 characters get 6 '='.
                if (zeroes > 0)
                {
                    encoding_builder.Append(new string('=', zeroes == 8 ? 0 : zeroes));
                }
            }

            return encoding_builder.ToString();
        }
        public class Base32Exception : System.Exception
        {
            /// <summary>
            /// Only this assembly can construct it; callers outside can only catch it.
            /// </summary>
            internal Base32Exception(string s) : base(s)
            {
            }
        }
    }
}

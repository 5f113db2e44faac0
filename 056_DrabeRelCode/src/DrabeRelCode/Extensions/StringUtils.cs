namespace DrabeRelCode.Extensions
{
    using System;
    using System.Text;

    /// <summary>
    /// String, character and byte conversion utility methods
    /// </summary>
    internal abstract class StringUtils
    {
        /// <summary>
        /// scramble a string..and yes, coded strings look funny
        /// </summary>
        /// <param name="input">string to code</param>
        /// <returns>coded string</returns>
        public static string Scramble(string input)
        {
            // Tracks whether any character changed so the original instance is returned when
            // nothing falls in the range.
            bool swapped = false;

            char[] buffer = input.ToCharArray();

            for (int i = 0; i != buffer.Length; i += 1)
            {
                char c = buffer[i];

                // Characters in the inclusive range are moved by one fixed offset, so the range
                // start maps to shyhmb.dpdmfl(155). All other characters are left as they are.
                if (shyhmb.dpdmfl(238) <= c && shyhmb.dpdmfl(252) >= c)
                {
                    swapped = true;
                    buffer[i] = (char)(c - shyhmb.dpdmfl(238) + shyhmb.dpdmfl(155));
                }
            }

            if (!swapped)
            {
                return input;
            }
            else
            {
                return new string(buffer);
            }
        }

        /// <summary>
        /// Does <paramref name="check"/> match <paramref name="against"/>
        /// </summary>
        /// <param name="check">sting to check</param>
        /// <param name="against">array of strings to check against</param>
        /// <returns>true if it does</returns>
        internal static bool MatchesAny(string check, params string[] against)
        {
            // Uses ordinal, case-sensitive ==, so a null check matches a null entry. An empty list
            // returns false, and a null array throws.
            string[] p = against;

            for (int i = 0; i < p.Length; i += 1)
            {
                string t = p[i];

                if (check == t)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// convert a byte array to a string
        /// </summary>
        /// <returns>string</returns>
        public static string BytesToString(byte[] bytes)
        {
            char[] charized = new char[bytes.Length];

            for (int index = 0; index < charized.Length; index += 1)
            {
                // Each byte becomes the char with the same code, 0 to 255, one char per byte, with
                // no ASCII or UTF-8 decoding.
                charized[index] = Convert.ToChar(bytes[index]);
            }

            return new string(charized);
        }

        /// <summary>
        /// convert a char array to a byte array
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] CharsToBytes(char[] chars)
        {
            byte[] byted = new byte[chars.Length];

            for (int index = 0; index < byted.Length; index += 1)
            {
                // Convert.ToByte throws OverflowException for any char above 255, so only output
                // of BytesToString round-trips.
                byted[index] = Convert.ToByte(chars[index]);
            }

            return byted;
        }

        /// <summary>
        /// convert a string to a byte array
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] StringToBytes(string text)
        {
            byte[] byted = new byte[text.Length];

            for (int index = 0; index < byted.Length; index += 1)
            {
                // Same rule as CharsToBytes: characters above 255 throw instead of being replaced.
                byted[index] = Convert.ToByte(text[index]);
            }

            return byted;
        }

        /// <summary>
        /// convert to a string using ASCII encoding
        /// </summary>
        /// <returns>string</returns>
        public static string AsciiBytesToString(byte[] bytes)
        {
            // Bytes above 127 decode to '?', so this loses data where BytesToString would not.
            return Encoding.ASCII.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// convert to a byte array using ASCII encoding
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] AsciiCharsToBytes(char[] chars)
        {
            return Encoding.ASCII.GetBytes(chars);
        }

        /// <summary>
        /// convert to a byte array using ASCII encoding
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] AsciiStringToBytes(string text)
        {
            // Non-ASCII characters become '?' instead of throwing.
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// convert to a string using UTF-8 encoding
        /// </summary>
        /// <returns>string</returns>
        public static string Utf8BytesToString(byte[] bytes)
        {
            // Invalid UTF-8 sequences decode to U+FFFD.
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// convert to a byte array using UTF-8 encoding
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] Utf8CharsToBytes(char[] chars)
        {
            return Encoding.UTF8.GetBytes(chars);
        }

        /// <summary>
        /// convert to a byte array using UTF-8 encoding
        /// </summary>
        /// <returns>byte array</returns>
        public static byte[] Utf8StringToBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
}

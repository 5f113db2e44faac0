/*
 * Groups independent static helpers that convert between strings, char arrays and byte arrays,
 * either one element at a time through Convert or through the ASCII and UTF-8 encoders, plus a
 * character-range remap and a membership test. No state is shared, and every loop start, step and
 * result flag comes from upnrho.qvqupb.
 */
using System.Text;

namespace DrabeRelCode.Extensions
{
    using System;

    internal abstract class upnnas
    {
        /// <summary>
        /// Walks a copy of the characters and shifts each one inside the inclusive range given by
        /// qvqupb(238) and qvqupb(252) by the difference between qvqupb(154) and qvqupb(238); when
        /// no character matched, the original string instance is returned.
        /// </summary>
        public static string owpucj(string value)
        {
            bool flag = upnrho.qvqupb(3) != 0;
            char[] array = value.ToCharArray();
            int i = upnrho.qvqupb(3);
            while (i < array.Length)
            {
                char c = array[i];
                if (upnrho.qvqupb(238) <= c && upnrho.qvqupb(252) >= c)
                {
                    flag = upnrho.qvqupb(2) != 0;
                    array[i] = (char)(c - upnrho.qvqupb(238) + upnrho.qvqupb(154));
                }
                i += upnrho.qvqupb(2);
            }

            if (flag)
            {
                return new string(array);
            }

            return value;
        }

        /// <summary>
        /// Compares value with each candidate using string equality, which is ordinal and
        /// case-sensitive, and stops at the first match; an empty candidate list yields the
        /// not-found result.
        /// </summary>
        internal static bool owpuck(string value, params string[] candidates)
        {
            string[] array = candidates;
            int num = upnrho.qvqupb(3);
            while (num < array.Length)
            {
                string text = array[num];
                string text2 = text;
                if (value == text2)
                {
                    return upnrho.qvqupb(2) != 0;
                }

                num += upnrho.qvqupb(2);
            }

            return upnrho.qvqupb(3) != 0;
        }

        /// <summary>
        /// Each byte maps to the character with the same code point.
        /// </summary>
        public static string owpucl(byte[] bytes)
        {
            char[] array = new char[bytes.Length];
            int num = upnrho.qvqupb(3);
            while (num < array.Length)
            {
                array[num] = Convert.ToChar(bytes[num]);
                num += upnrho.qvqupb(2);
            }

            return new string(array);
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException for any character above 255, so this only suits
        /// text whose characters all fit in one byte.
        /// </summary>
        public static byte[] owpucm(char[] chars)
        {
            byte[] array = new byte[chars.Length];
            int num = upnrho.qvqupb(3);
            while (num < array.Length)
            {
                array[num] = Convert.ToByte(chars[num]);
                num += upnrho.qvqupb(2);
            }

            return array;
        }

        public static byte[] owpucn(string text)
        {
            byte[] array = new byte[text.Length];
            int num = upnrho.qvqupb(3);
            while (num < array.Length)
            {
                array[num] = Convert.ToByte(text[num]);
                num += upnrho.qvqupb(2);
            }

            return array;
        }

        public static string owpuco(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes, upnrho.qvqupb(3), bytes.Length);
        }

        public static byte[] owpucp(char[] chars)
        {
            return Encoding.ASCII.GetBytes(chars);
        }

        public static byte[] owpucq(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static string owpucr(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes, upnrho.qvqupb(3), bytes.Length);
        }

        public static byte[] owpucs(char[] chars)
        {
            return Encoding.UTF8.GetBytes(chars);
        }

        public static byte[] owpuct(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
}

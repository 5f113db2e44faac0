/*
 * Each method folds a string into a 64-bit value: it adds one character code per step and
 * multiplies by a constant, letting overflow wrap. It then turns the result into a short code. The
 * methods differ in seed, multiplier, traversal order and how the int[] key is mixed in, and in
 * whether the output is Base32 text, hexadecimal or an int.
 */
using System;

namespace Iron.BarCode.Extensions
{
    static class Checksums
    {
        public static string Encode(string input, int[] key)
        {
            ulong result = 11240871930201249763;
            for (int i = 0; i < input.Length; i++)
            {
                result += input[i];
                result *= 0x7ad30d4e79a3aadf;
            }
            // Keeps only the first 6 Base32 characters of the 8 bytes of the result XOR key[0].
            return (Base32.Encode(BitConverter.GetBytes(result ^ (ulong)key[0])) + "=").Substring(0, 6);
        }


        public static string EncodeAlt(string input)
        {
            ulong result = 14492341295109445449;
            for (int i = 0; i < input.Length; i++)
            {
                // Reads the string from its last character to its first, so the result differs
                // from a forward fold over the same text.
                result += input[input.Length - 1 - i];
                result *= 0x63ca90ef4d77a88f;
            }
            return (Base32.Encode(BitConverter.GetBytes(result)) + "+").Substring(0, 6);
        }

        public static string EncodeAlt2(string input)
        {
            ulong result = 15516525925533237576;
            for (int i = 0; i < input.Length; i++)
            {
                result += input[i];
                result *= 0xd7e1976e5b108e3;
            }
            // X8 writes at least 8 hex digits, and up to 16 for a 64-bit value; the number of
            // digits kept comes from ResourceNumbers.
            return (result.ToString("X8") + "X").Substring(0, ResourceNumbers.Get(67));
        }

        public static string EncodePBKDF2(string input, int[] key)
        {
            // key[3] is added to the seed once, and the first 8 hex digits are kept.
            ulong result = 15516525925533239836 + (ulong)key[3];
            for (int i = 0; i < input.Length; i++)
            {
                result += input[i];
                result *= 0xd7e1976e5b108c27;
            }
            return (result.ToString("X8") + "ß").Substring(0, 8);
        }

        public static string EncodeSHA(string input, int[] key)
        {
            ulong result = 15516525915696311016;
            for (int i = 0; i < input.Length; i++)
            {
                // key[1] is added before every character, not just once.
                result += (ulong)key[1];
                result += input[i];
                result *= 0xd7e1976e5b108c21;
            }
            return string.Concat(Base32.Encode(BitConverter.GetBytes(result)), "≠").Substring(0, 6);
        }

        public static string EncodeSHA2(string input, int[] key)
        {
            ulong result = 16514296562954862916;
            ulong k2 = 8753281596516913541;
            for (int i = 0; i < input.Length; i++)
            {
                // Each step adds k2 minus key[1] before adding the character.
                result = result + k2 - ((ulong)key[1]);
                result += input[i];
                result *= 0x5b108d71f33f1359;
            }

            return string.Concat(Base32.Encode(BitConverter.GetBytes(result)), "≥").Substring(0, 6);
        }

        public static int EncodeCRC8(string input, int[] key)
        {
            ulong result = 13570349193110519977;
            for (int i = 0; i < input.Length; i++)
            {
                // When i is a multiple of key[1], i advances one extra before the read, so that
                // position is skipped; with key[1] = 3, i = 0 becomes 1 and the second-to-last
                // character is read.
                i += i % key[1] == 0 ? 1 : 0;
                result += input[input.Length - 1 - i];
                result *= 0xd50c7783af45ecb;
            }

            // Keeps only the low 32 bits of the fold before taking the absolute value.
            return Math.Abs((int)result);
        }
    }
}

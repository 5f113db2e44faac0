using System;
using System.Linq;
using System.Text;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// These are short rolling checksums over licence text. Every multiply wraps silently in a
    /// ulong, which is unchecked by default. The indexes read from checksumInfo must exist.
    /// </summary>
    static class ChecksumHelper
    {
        public static string GetVariableChecksum(string result, int[] checksumInfo)
        {

            ulong s = 3186;
            for (int i = 0; i < result.Length; i++)
            {

                s += result[i];
                s *= 23;

            }
            // The literal tail after the encoded bytes guarantees at least 6 characters before
            // Substring(0, 6).
            return string.Concat(orrbcn.qiavte(BitConverter.GetBytes(s ^ (ulong)checksumInfo[1]), true), "L!=").Substring(0, 6);

        }

        public static string GetDateChecksum(string result)
        {

            ulong s = 2374;
            for (int i = 0; i < result.Length; i++)
            {

                // The text is walked from the last character to the first.
                s += result[result.Length - 1 - i];
                s *= 7;

            }
            return string.Concat(orrbcn.qiavte(BitConverter.GetBytes(s), true), "N!=").Substring(0, 6);

        }

        public static string GetYearChecksum(string result)
        {
            ulong s = 6544;
            for (int i = 0; i < result.Length; i++)
            {

                s += result[i];
                s *= 73;

            }
            // The hex text of a non-zero ulong plus "!=" is taken to 8 characters. A short value
            // therefore shows part of the "!=" tail.
            return (s.ToString("x2") + "!=").Substring(0, 8);
        }

        public static string GetUnrestrictedChecksum(string result, int[] checksumInfo)
        {
            ulong s = 394 + (ulong)checksumInfo[3];
            for (int i = 0; i < result.Length; i++)
            {

                s += result[i];
                s *= 143;

            }
            return (s.ToString("x2") + "L!=").Substring(0, 8);

        }

        public static string GetProductIdChecksum(string result, int[] checksumInfo)
        {

            ulong s = 8107;
            for (int i = 0; i < result.Length; i++)
            {
                s += (ulong)checksumInfo[0];
                s += result[i];
                s *= 143;

            }
            return string.Concat(orrbcn.qiavte(BitConverter.GetBytes(s), true), "1!=").Substring(0, 6);

        }

        public static string GetEditionChecksum(string result, int[] checksumInfo)
        {

            // When checksumInfo[0] is greater than 394 + checksumInfo[3], the subtraction wraps to
            // a very large ulong instead of failing.
            ulong s = 394 + (ulong)checksumInfo[3] - (ulong)checksumInfo[0];
            for (int i = 0; i < result.Length; i++)
            {

                s += result[i];
                s *= 13;

            }
            return string.Concat(orrbcn.qiavte(BitConverter.GetBytes(s), true), "N" + "!=").Substring(0, 6);

        }

        public static int GetReferenceNumberChecksum(string result, int[] checksumInfo)
        {

            ulong s = 9108;
            for (int i = 0; i < result.Length; i++)
            {

                // Changing the loop index here skips one character at every multiple of
                // checksumInfo[1]. A zero value throws DivideByZeroException.
                i += i % checksumInfo[1] == 0 ? 1 : 0;
                s += result[result.Length - 1 - i];
                s *= 17;

            }
            // Math.Abs throws OverflowException when the truncated value is int.MinValue.
            return Math.Abs((int)s);

        }
    }
}

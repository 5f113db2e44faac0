/*
 * Reads integers from a table by index, and hashes a string by folding its characters into an
 * unsigned value, with the seed, start index, step and multiplier taken from kytdkl.bpqynq.
 */
using System.Runtime.Versioning;
using System.Web;

namespace DrabeRelCode.Extensions
{
    internal static class IntegerTable
    {
        private static int[] values;
        internal static int Get(int index)
        {
            return IntegerTable.values[index];
        }
    }

    internal sealed class StringHasher
    {
        internal static uint Hash(string text)
        {
            uint num = 0;
            // Null text hashes to zero.
            if (text == null)
                return num;
            num = (uint)kytdkl.bpqynq(111);
            for (int index = kytdkl.bpqynq(3); index < text.Length; index += kytdkl.bpqynq(2))
                num = (text[index] ^ num) * (uint)kytdkl.bpqynq(112);
            return num;
        }
    }
}

/*
 * Continues the seed chain: the seed is reduced and, when under the threshold, may be XORed and
 * hashed. An early return sets result from the seed; otherwise orrauo.ntaiaz decides the result
 * and the return value.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraun
    {
        internal static bool wqipxm(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(320);
            if (seed < (ulong)(long)orrbkn.jcomog(321))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(322) < (ulong)(long)orrbkn.jcomog(4))
                {
                    seed ^= (ulong)orrbkn.jcomog(323);
                }
                // This step reuses the jcomog(4) value that bounded the XOR test as its hash
                // modulus.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(4)).ToString(orrbkm.jcomod(49998)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50013)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50004), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orrauo.ntaiaz(seed, text, option, out result);
        }
    }
}

/*
 * Applies the same reduce-and-test step as orraui with its own constants. If the seed is over the
 * threshold or the hashed-string length check fails, the work moves on to orrauk.kmgmwg with the
 * updated seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauj
    {
        internal static bool rmaswy(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(300);
            if (seed < (ulong)(long)orrbkn.jcomog(301))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(302) < (ulong)(long)orrbkn.jcomog(4))
                {
                    // The XOR runs only when the remainder is below the bound, and it changes the
                    // seed used both for the hash and for the next call.
                    seed ^= (ulong)orrbkn.jcomog(303);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(304)).ToString(orrbkm.jcomod(49684)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49896)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49914), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orrauk.kmgmwg(seed, text, option, out result);
        }
    }
}

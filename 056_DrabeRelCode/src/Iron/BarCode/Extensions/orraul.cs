/*
 * Reduces the incoming seed, may flip bits in it, and checks the length of a hash-based string. A
 * short enough string ends the chain with a result built from the seed; anything else continues to
 * orraum.quhfay.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraul
    {
        internal static bool ylaciw(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(310);
            if (seed < (ulong)(long)orrbkn.jcomog(311))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(312) < (ulong)(long)orrbkn.jcomog(56))
                {
                    seed ^= (ulong)orrbkn.jcomog(313);
                }
                // On .NET Core and later, string.GetHashCode is randomized per process, so this
                // hash and the branch below can differ between runs.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(314)).ToString(orrbkm.jcomod(49852)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49795)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49818), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraum.quhfay(seed, text, option, out result);
        }
    }
}

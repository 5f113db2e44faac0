/*
 * The last seed-reducing link before orrauu. It performs the same modulus, threshold, XOR and
 * hash-length steps, and otherwise passes the reduced seed, text and option to orrauu.ercjdq.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraut
    {
        internal static bool ltqmlk(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(347);
            if (seed < (ulong)(long)orrbkn.jcomog(348))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(349) < (ulong)(long)orrbkn.jcomog(34))
                {
                    seed ^= (ulong)orrbkn.jcomog(350);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(351)).ToString(orrbkm.jcomod(56368)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56329)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // The format string comes from orrbkm.jcomod and receives the reduced,
                    // possibly XORed seed as its only argument.
                    result = string.Format(orrbkm.jcomod(56326), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orrauu.ercjdq(seed, text, option, out result);
        }
    }
}

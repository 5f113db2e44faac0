/*
 * Reduces the seed and runs the threshold, XOR and hash-length tests. A short enough hash string
 * ends the chain silently; otherwise orraux.avkaqr receives the reduced seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauw
    {
        internal static void sdlfkj(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(353);
            if (seed < (ulong)(long)orrbkn.jcomog(354))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(202) < (ulong)(long)orrbkn.jcomog(5))
                {
                    seed ^= (ulong)orrbkn.jcomog(355);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(356)).ToString(orrbkm.jcomod(56516)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56541)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // This return skips every later link for this call, and the method gives back
                    // no value on either path.
                    return;
                }
            }
            orraux.avkaqr(seed, text, option);
        }
    }
}

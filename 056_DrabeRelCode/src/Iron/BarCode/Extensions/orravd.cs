/*
 * Reduces the seed, may XOR it, and hashes its remainder. It then either returns at once or
 * forwards the seed, text and option to orrave.tkbclc.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravd
    {
        internal static void yhcwbf(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(386);
            // A seed at or above this threshold skips the inner tests and goes straight to the
            // next link.
            if (seed < (ulong)(long)orrbkn.jcomog(387))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(388) < (ulong)(long)orrbkn.jcomog(5))
                {
                    seed ^= (ulong)orrbkn.jcomog(389);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(390)).ToString(orrbkm.jcomod(56532)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56488)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orrave.tkbclc(seed, text, option);
        }
    }
}

/*
 * Reduces the seed, tests it, and either stops or calls orravg.wfpcci. Its XOR test reuses the
 * jcomog(383) divisor that orravc also uses.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravf
    {
        internal static void fyhngp(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(396);
            if (seed < (ulong)(long)orrbkn.jcomog(397))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(383) < (ulong)(long)orrbkn.jcomog(4))
                {
                    seed ^= (ulong)orrbkn.jcomog(398);
                }
                // Only the character count of the hash text and suffix matters; the hash value
                // itself is not kept.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(399)).ToString(orrbkm.jcomod(56457)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56461)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravg.wfpcci(seed, text, option);
        }
    }
}

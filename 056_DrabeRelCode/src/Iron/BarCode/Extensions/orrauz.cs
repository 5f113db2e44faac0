/*
 * Continues the void chain: the seed is reduced and tested, and an early return ends processing.
 * Every other path calls orrava.vvwgmb with the reduced seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauz
    {
        internal static void ymdynv(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(367);
            if (seed < (ulong)(long)orrbkn.jcomog(368))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(369) < (ulong)(long)orrbkn.jcomog(34))
                {
                    seed ^= (ulong)orrbkn.jcomog(370);
                }
                // On .NET Core and later this hash is randomized per process, so whether the chain
                // stops here can vary between runs.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(371)).ToString(orrbkm.jcomod(56370)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56374)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orrava.vvwgmb(seed, text, option);
        }
    }
}

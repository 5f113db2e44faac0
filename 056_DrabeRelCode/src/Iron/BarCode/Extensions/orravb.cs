/*
 * Reduces the seed, may XOR it, and stops when the hash-length test passes; otherwise
 * orravc.mgfplb continues with the changed seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravb
    {
        internal static void dqjcsi(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(377);
            if (seed < (ulong)(long)orrbkn.jcomog(378))
            {
                // The bound here is jcomog(0), and the XOR happens only when the remainder is
                // smaller than that value.
                if (seed % (ulong)(long)orrbkn.jcomog(379) < (ulong)(long)orrbkn.jcomog(0))
                {
                    seed ^= (ulong)orrbkn.jcomog(380);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(75)).ToString(orrbkm.jcomod(56572)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56560)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravc.mgfplb(seed, text, option);
        }
    }
}

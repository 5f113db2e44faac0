/*
 * Narrows the seed again and decides between stopping the chain and calling orravb.dqjcsi. Text
 * and option are not read here, only forwarded.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrava
    {
        internal static void vvwgmb(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(372);
            if (seed < (ulong)(long)orrbkn.jcomog(373))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(374) < (ulong)(long)orrbkn.jcomog(80))
                {
                    seed ^= (ulong)orrbkn.jcomog(375);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(376)).ToString(orrbkm.jcomod(56320)).GetHashCode();
                // The length counted is the hash's decimal digits, any sign, and the characters of
                // the jcomod suffix.
                if ((hash.ToString() + orrbkm.jcomod(56343)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravb.dqjcsi(seed, text, option);
        }
    }
}

/*
 * Reduces and tests the seed like the earlier links. If the hash-length check does not end the
 * call, it passes the seed to orravj.ydqdfl.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravi
    {
        internal static void qqxbet(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(410);
            if (seed < (ulong)(long)orrbkn.jcomog(411))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(412) < (ulong)(long)orrbkn.jcomog(80))
                {
                    seed ^= (ulong)orrbkn.jcomog(413);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(414)).ToString(orrbkm.jcomod(56691)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56695)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            // Text and option reach this call unchanged from orrauv.scromr; only the seed has been
            // transformed.
            orravj.ydqdfl(seed, text, option);
        }
    }
}
#nullable restore

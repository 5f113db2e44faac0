/*
 * Reduces the seed with its own constants. Unless the hash-length test stops the call, it forwards
 * the seed, text and option to orravi.qqxbet.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravh
    {
        internal static void cqxoxv(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(405);
            if (seed < (ulong)(long)orrbkn.jcomog(406))
            {
                // As in orravg, the XOR test compares against jcomog(3), the same value as the
                // length limit.
                if (seed % (ulong)(long)orrbkn.jcomog(407) < (ulong)(long)orrbkn.jcomog(3))
                {
                    seed ^= (ulong)orrbkn.jcomog(408);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(409)).ToString(orrbkm.jcomod(56684)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56672)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravi.qqxbet(seed, text, option);
        }
    }
}

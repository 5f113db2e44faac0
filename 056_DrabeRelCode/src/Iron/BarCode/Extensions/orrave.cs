/*
 * Runs the reduce-and-test step of the void chain. Unless the hash-length check ends the call, it
 * hands the reduced seed to orravf.fyhngp.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrave
    {
        internal static void tkbclc(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(391);
            if (seed < (ulong)(long)orrbkn.jcomog(392))
            {
                // When the remainder by jcomog(393) is below jcomog(20), the XOR changes the seed
                // used for hashing and for the next link.
                if (seed % (ulong)(long)orrbkn.jcomog(393) < (ulong)(long)orrbkn.jcomog(20))
                {
                    seed ^= (ulong)orrbkn.jcomog(394);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(395)).ToString(orrbkm.jcomod(56506)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56510)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravf.fyhngp(seed, text, option);
        }
    }
}

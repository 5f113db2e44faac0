/*
 * A void link that reduces the seed with its own modulus and may XOR it. It then either stops on
 * the hash-length check or continues to orrauy.fdprrw with the changed seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraux
    {
        internal static void avkaqr(ulong seed, string text, orrash option)
        {
            // A zero modulus from orrbkn.jcomog would throw DivideByZeroException here.
            seed %= (ulong)(long)orrbkn.jcomog(357);
            if (seed < (ulong)(long)orrbkn.jcomog(358))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(359) < (ulong)(long)orrbkn.jcomog(80))
                {
                    seed ^= (ulong)orrbkn.jcomog(360);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(361)).ToString(orrbkm.jcomod(56490)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56483)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orrauy.fdprrw(seed, text, option);
        }
    }
}

/*
 * Another void link: the seed is cut by a modulus, checked against a threshold, and possibly XORed
 * and hashed. Then either the call ends or orravh.cqxoxv takes over.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravg
    {
        internal static void wfpcci(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(400);
            if (seed < (ulong)(long)orrbkn.jcomog(401))
            {
                // Here the XOR bound and the length limit both come from jcomog(3).
                if (seed % (ulong)(long)orrbkn.jcomog(402) < (ulong)(long)orrbkn.jcomog(3))
                {
                    seed ^= (ulong)orrbkn.jcomog(403);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(404)).ToString(orrbkm.jcomod(56478)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56466)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravh.cqxoxv(seed, text, option);
        }
    }
}

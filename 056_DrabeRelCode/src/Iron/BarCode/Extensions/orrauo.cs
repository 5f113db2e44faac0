/*
 * Another reduce-and-test link: the seed is cut down by a modulus, checked against a threshold,
 * possibly XORed, and hashed. The result is either produced here or delegated, with the changed
 * seed, to orraup.dyosnk.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauo
    {
        internal static bool ntaiaz(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(324);
            if (seed < (ulong)(long)orrbkn.jcomog(325))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(326) < (ulong)(long)orrbkn.jcomog(56))
                {
                    seed ^= (ulong)orrbkn.jcomog(327);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(328)).ToString(orrbkm.jcomod(49957)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49977)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    // On this early path the returned flag depends only on orrbkn.jcomog(1), not
                    // on text or option.
                    result = string.Format(orrbkm.jcomod(49944), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraup.dyosnk(seed, text, option, out result);
        }
    }
}

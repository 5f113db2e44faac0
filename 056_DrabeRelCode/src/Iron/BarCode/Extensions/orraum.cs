/*
 * Takes the seed from orraul and reduces it with its own modulus. It then either returns a
 * seed-formatted result or passes the reduced seed on to orraun.wqipxm, together with the
 * untouched text and option.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraum
    {
        internal static bool quhfay(ulong seed, string text, orrash option, out string result)
        {
            // A zero modulus from orrbkn.jcomog would throw DivideByZeroException here, before any
            // branch is taken.
            seed %= (ulong)(long)orrbkn.jcomog(315);
            if (seed < (ulong)(long)orrbkn.jcomog(316))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(317) < (ulong)(long)orrbkn.jcomog(56))
                {
                    seed ^= (ulong)orrbkn.jcomog(318);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(319)).ToString(orrbkm.jcomod(50025)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50022)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50041), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraun.wqipxm(seed, text, option, out result);
        }
    }
}

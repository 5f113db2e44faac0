/*
 * Runs the shared pattern with its own constants. Modulus, threshold, XOR test, hash and length
 * check decide between an early seed-based result and a call to orraur.oeecqe with the reduced
 * seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauq
    {
        internal static bool qifptc(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(333);
            if (seed < (ulong)(long)orrbkn.jcomog(334))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(335) < (ulong)(long)orrbkn.jcomog(56))
                {
                    seed ^= (ulong)orrbkn.jcomog(336);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(337)).ToString(orrbkm.jcomod(50106)).GetHashCode();
                // The count covers the characters of the hash's decimal text plus the jcomod
                // suffix, so the sign of a negative hash counts too.
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50110)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50056), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraur.oeecqe(seed, text, option, out result);
        }
    }
}

/*
 * Reduces the seed and either ends the chain with a result formatted from it or calls
 * orrauq.qifptc. Text and option are never read here; they only travel along to later links.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraup
    {
        internal static bool dyosnk(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(329);
            if (seed < (ulong)(long)orrbkn.jcomog(330))
            {
                // The inner test takes the remainder by jcomog(95) and compares it with jcomog(4);
                // only below that bound is the seed XORed before hashing.
                if (seed % (ulong)(long)orrbkn.jcomog(95) < (ulong)(long)orrbkn.jcomog(4))
                {
                    seed ^= (ulong)orrbkn.jcomog(331);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(332)).ToString(orrbkm.jcomod(50152)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(50156)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(50125), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orrauq.qifptc(seed, text, option, out result);
        }
    }
}

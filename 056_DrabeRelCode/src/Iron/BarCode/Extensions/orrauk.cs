/*
 * One link in a chain of classes that each reduce a seed, may exit early with a formatted result,
 * and otherwise call the next link. Here the next link is orraul.ylaciw.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauk
    {
        internal static bool kmgmwg(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(305);
            if (seed < (ulong)(long)orrbkn.jcomog(306))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(307) < (ulong)(long)orrbkn.jcomog(20))
                {
                    seed ^= (ulong)orrbkn.jcomog(308);
                }
                // The hash comes from the seed's remainder formatted with a string from
                // orrbkm.jcomod. Only its character count, plus a suffix, is compared below.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(309)).ToString(orrbkm.jcomod(49880)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49884)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49839), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraul.ylaciw(seed, text, option, out result);
        }
    }
}

/*
 * Reduces the seed and tests it. It returns either a result built from the seed or whatever
 * orraus.sewnqn produces for the reduced seed, text and option.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraur
    {
        internal static bool oeecqe(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(338);
            if (seed < (ulong)(long)orrbkn.jcomog(339))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(340) < (ulong)(long)orrbkn.jcomog(55))
                {
                    seed ^= (ulong)orrbkn.jcomog(341);
                }
                // Bits changed by the XOR above carry into this remainder, so the two inner
                // branches can hash different strings for the same input seed.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(5)).ToString(orrbkm.jcomod(56425)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56429)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(56447), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraus.sewnqn(seed, text, option, out result);
        }
    }
}

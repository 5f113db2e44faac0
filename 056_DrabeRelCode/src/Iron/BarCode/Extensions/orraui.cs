/*
 * Reduces the seed by moduli from orrbkn.jcomog and tests it against a threshold. On one branch it
 * fills result from the seed and returns early; otherwise it forwards the reduced seed, text and
 * option to orrauj.rmaswy.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraui
    {
        internal static bool mcsnsp(ulong seed, string text, orrash option, out string result)
        {
            seed %= (ulong)(long)orrbkn.jcomog(295);
            if (seed < (ulong)(long)orrbkn.jcomog(296))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(297) < (ulong)(long)orrbkn.jcomog(56))
                {
                    seed ^= (ulong)orrbkn.jcomog(298);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(299)).ToString(orrbkm.jcomod(49696)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(49700)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(49718), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            // The seed passed on is the reduced one, so the next step starts from this step's
            // remainder, not from the caller's value.
            return orrauj.rmaswy(seed, text, option, out result);
        }
    }
}

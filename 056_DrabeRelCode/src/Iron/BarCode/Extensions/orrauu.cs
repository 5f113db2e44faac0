/*
 * Ends the seed chain by adding the current millisecond and comparing a combined string with the
 * formatted seed. On a match it returns a result built from option; otherwise orrbby.hgdryb
 * decides.
 */
using System;
namespace Iron.BarCode.Extensions
{
    internal static class orrauu
    {
        /// <summary>
        /// Static and never reset here, so one match affects every later call in the process.
        /// </summary>
        internal static bool isMatched = false;
        internal static bool ercjdq(ulong seed, string text, orrash option, out string result)
        {
            seed += (ulong)DateTime.Now.Millisecond;
            var combined = seed.ToString() + string.Format(orrbkm.jcomod(56558), text, option);
            if (!isMatched)
            {
                isMatched = combined == seed.ToString(orrbkm.jcomod(56562));
            }
            if (isMatched)
            {
                result = string.Format(orrbkm.jcomod(56523), option);
                result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                return orrbkn.jcomog(2) != 0;
            }
            return orrbby.hgdryb(text, option, out result);
        }
    }
}

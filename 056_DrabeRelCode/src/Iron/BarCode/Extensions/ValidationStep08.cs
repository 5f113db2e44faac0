using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep08
    {
        /// <summary>
        /// Step 8 of 23. The guard compares the seed as decimal. The early return yields jcomog(1)
        /// != 0 without calling ValidationStep09 or the final step.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(583); if ((decimal)seed < new decimal(orrbkn.jcomog(584))) { if (seed % (ulong)(long)orrbkn.jcomog(141) < (ulong)(long)orrbkn.jcomog(585) ) { seed ^= (ulong)orrbkn.jcomog(586) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(587)) .ToString(orrbkm.jcomod(57331) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57287) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep09.Run(seed, licenseKey, product) ; } 
    }
}

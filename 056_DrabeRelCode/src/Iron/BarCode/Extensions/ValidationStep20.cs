using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep20
    {
        /// <summary>
        /// Step 20 of 23. The character count is taken from a materialised array of the combined
        /// string. A short count returns early; otherwise step 21 runs.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(633); if ((decimal)seed < new decimal(orrbkn.jcomog(18))) { if (seed % (ulong)(long)orrbkn.jcomog(634) < (ulong)(long)orrbkn.jcomog(73) ) { seed ^= (ulong)orrbkn.jcomog(635) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(636)) .ToString(orrbkm.jcomod(55801) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55746) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep21.Run(seed, licenseKey, product) ; } 
    }
}

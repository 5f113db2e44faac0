using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep04
    {
        /// <summary>
        /// Step 4 of 23. The character count covers the formatted digits and the appended suffix
        /// together. Too short returns early, skipping step 5.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(566); if ((decimal)seed < new decimal(orrbkn.jcomog(567))) { if (seed % (ulong)(long)orrbkn.jcomog(423) < (ulong)(long)orrbkn.jcomog(568) ) { seed ^= (ulong)orrbkn.jcomog(569) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(570)) .ToString(orrbkm.jcomod(57013) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(56990) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep05.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep01
    {
        /// <summary>
        /// Step 1 of 23. The starting seed from LicenseValidator is reduced first. A short digit
        /// string here returns before any other step runs.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(554); if ((decimal)seed < new decimal(orrbkn.jcomog(82))) { if (seed % (ulong)(long)orrbkn.jcomog(555) < (ulong)(long)orrbkn.jcomog(96) ) { seed ^= (ulong)orrbkn.jcomog(556) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(557)) .ToString(orrbkm.jcomod(56847) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(56836) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep02.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep09
    {
        /// <summary>
        /// Step 9 of 23. When the digit string plus suffix has fewer than jcomog(3) characters, the
        /// chain stops here. Otherwise step 10 runs.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(588); if ((decimal)seed < new decimal(orrbkn.jcomog(40))) { if (seed % (ulong)(long)orrbkn.jcomog(589) < (ulong)(long)orrbkn.jcomog(109) ) { seed ^= (ulong)orrbkn.jcomog(590) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(591)) .ToString(orrbkm.jcomod(57261) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57270) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep10.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep21
    {
        /// <summary>
        /// Step 21 of 23. The guard and XOR use this step's constants only. A passing seed is
        /// forwarded unchanged to step 22.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(637); if ((decimal)seed < new decimal(orrbkn.jcomog(33))) { if (seed % (ulong)(long)orrbkn.jcomog(638) < (ulong)(long)orrbkn.jcomog(639) ) { seed ^= (ulong)orrbkn.jcomog(640) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(641)) .ToString(orrbkm.jcomod(55720) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55741) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep22.Run(seed, licenseKey, product) ; } 
    }
}

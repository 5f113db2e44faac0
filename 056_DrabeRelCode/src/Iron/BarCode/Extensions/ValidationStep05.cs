using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep05
    {
        /// <summary>
        /// Step 5 of 23. The seed arrives already reduced by earlier steps. A short digit string
        /// here returns early, and step 6 and the validator are skipped.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(571); if ((decimal)seed < new decimal(orrbkn.jcomog(85))) { if (seed % (ulong)(long)orrbkn.jcomog(41) < (ulong)(long)orrbkn.jcomog(488) ) { seed ^= (ulong)orrbkn.jcomog(572) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(573)) .ToString(orrbkm.jcomod(57188) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57161) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep06.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep14
    {
        /// <summary>
        /// Step 14 of 23. The digits come from the seed modulo jcomog(611). A short result returns
        /// early, and step 15 sees no seed.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(607); if ((decimal)seed < new decimal(orrbkn.jcomog(35))) { if (seed % (ulong)(long)orrbkn.jcomog(608) < (ulong)(long)orrbkn.jcomog(609) ) { seed ^= (ulong)orrbkn.jcomog(610) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(611)) .ToString(orrbkm.jcomod(55503) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55491) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep15.Run(seed, licenseKey, product) ; } 
    }
}

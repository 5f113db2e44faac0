using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep22
    {
        /// <summary>
        /// Step 22 of 23. An early return skips step 23 and ValidationFinalStep, so orrbby.hgdryd
        /// is never reached on that path.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(642); if ((decimal)seed < new decimal(orrbkn.jcomog(35))) { if (seed % (ulong)(long)orrbkn.jcomog(643) < (ulong)(long)orrbkn.jcomog(617) ) { seed ^= (ulong)orrbkn.jcomog(644) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(645)) .ToString(orrbkm.jcomod(56722) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(56939) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep23.Run(seed, licenseKey, product) ; } 
    }
}

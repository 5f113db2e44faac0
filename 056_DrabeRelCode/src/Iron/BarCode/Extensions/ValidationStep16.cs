using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep16
    {
        /// <summary>
        /// Step 16 of 23. An early return here yields jcomog(1) != 0, and neither step 17 nor the
        /// licence validator is called.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(616); if ((decimal)seed < new decimal(orrbkn.jcomog(143))) { if (seed % (ulong)(long)orrbkn.jcomog(617) < (ulong)(long)orrbkn.jcomog(61) ) { seed ^= (ulong)orrbkn.jcomog(618) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(619)) .ToString(orrbkm.jcomod(55448) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55660) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep17.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep18
    {
        /// <summary>
        /// Step 18 of 23. The bound here is jcomog(68), the same as step 19's. The reduced seed
        /// then flows into step 19.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(625); if ((decimal)seed < new decimal(orrbkn.jcomog(68))) { if (seed % (ulong)(long)orrbkn.jcomog(626) < (ulong)(long)orrbkn.jcomog(559) ) { seed ^= (ulong)orrbkn.jcomog(627) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(628)) .ToString(orrbkm.jcomod(55587) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55611) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep19.Run(seed, licenseKey, product) ; } 
    }
}

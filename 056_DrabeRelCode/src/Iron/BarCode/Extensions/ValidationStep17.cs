using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep17
    {
        /// <summary>
        /// Step 17 of 23. The seed is reduced and conditionally XORed. If the digit string plus
        /// suffix is long enough, step 18 runs.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(620); if ((decimal)seed < new decimal(orrbkn.jcomog(46))) { if (seed % (ulong)(long)orrbkn.jcomog(621) < (ulong)(long)orrbkn.jcomog(622) ) { seed ^= (ulong)orrbkn.jcomog(623) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(624)) .ToString(orrbkm.jcomod(55627) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55646) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep18.Run(seed, licenseKey, product) ; } 
    }
}

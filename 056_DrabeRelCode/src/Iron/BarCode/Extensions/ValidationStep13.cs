using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep13
    {
        /// <summary>
        /// Step 13 of 23. Only seeds below this step's decimal bound are checked. Larger reduced
        /// seeds pass straight on to step 14.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(603); if ((decimal)seed < new decimal(orrbkn.jcomog(120))) { if (seed % (ulong)(long)orrbkn.jcomog(604) < (ulong)(long)orrbkn.jcomog(383) ) { seed ^= (ulong)orrbkn.jcomog(605) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(606)) .ToString(orrbkm.jcomod(55315) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55531) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep14.Run(seed, licenseKey, product) ; } 
    }
}

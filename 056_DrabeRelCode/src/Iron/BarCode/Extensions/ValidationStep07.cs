using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep07
    {
        /// <summary>
        /// Step 7 of 23. The seed is passed by value, so changes here affect only later steps. The
        /// early return bypasses the remaining chain.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(579); if ((decimal)seed < new decimal(orrbkn.jcomog(563))) { if (seed % (ulong)(long)orrbkn.jcomog(580) < (ulong)(long)orrbkn.jcomog(63) ) { seed ^= (ulong)orrbkn.jcomog(581) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(582)) .ToString(orrbkm.jcomod(57089) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57322) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep08.Run(seed, licenseKey, product) ; } 
    }
}

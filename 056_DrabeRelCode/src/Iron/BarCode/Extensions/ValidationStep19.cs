using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep19
    {
        /// <summary>
        /// Step 19 of 23. The seed arrives reduced by step 18's modulus and is reduced again. A
        /// short digit string ends the chain here.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(629); if ((decimal)seed < new decimal(orrbkn.jcomog(68))) { if (seed % (ulong)(long)orrbkn.jcomog(630) < (ulong)(long)orrbkn.jcomog(93) ) { seed ^= (ulong)orrbkn.jcomog(631) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(632)) .ToString(orrbkm.jcomod(55583) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55571) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep20.Run(seed, licenseKey, product) ; } 
    }
}

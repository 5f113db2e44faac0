using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep06
    {
        /// <summary>
        /// Step 6 of 23. The seed is reduced by this step's modulus and may be XORed. Only an
        /// unreduced-length digit string reaches step 7.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(574); if ((decimal)seed < new decimal(orrbkn.jcomog(575))) { if (seed % (ulong)(long)orrbkn.jcomog(15) < (ulong)(long)orrbkn.jcomog(576) ) { seed ^= (ulong)orrbkn.jcomog(577) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(578)) .ToString(orrbkm.jcomod(57174) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57147) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep07.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep02
    {
        /// <summary>
        /// Step 2 of 23. The seed is reduced by jcomog(558) and conditionally XORed. If the count
        /// is not short, step 3 continues.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(558); if ((decimal)seed < new decimal(orrbkn.jcomog(39))) { if (seed % (ulong)(long)orrbkn.jcomog(119) < (ulong)(long)orrbkn.jcomog(559) ) { seed ^= (ulong)orrbkn.jcomog(560) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(561)) .ToString(orrbkm.jcomod(57080) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57084) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep03.Run(seed, licenseKey, product) ; }
    }
}

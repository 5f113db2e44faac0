using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep15
    {
        /// <summary>
        /// Step 15 of 23. The XOR constant changes the seed handed to step 16, so step 16's modulus
        /// acts on the altered value.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(612); if ((decimal)seed < new decimal(orrbkn.jcomog(24))) { if (seed % (ulong)(long)orrbkn.jcomog(33) < (ulong)(long)orrbkn.jcomog(613) ) { seed ^= (ulong)orrbkn.jcomog(614) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(615)) .ToString(orrbkm.jcomod(55465) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55474) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep16.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep10
    {
        /// <summary>
        /// Step 10 of 23. The XOR applies only when the reduced seed's remainder falls below its
        /// threshold. The result then feeds step 11's modulus.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(592); if ((decimal)seed < new decimal(orrbkn.jcomog(575))) { if (seed % (ulong)(long)orrbkn.jcomog(593) < (ulong)(long)orrbkn.jcomog(55) ) { seed ^= (ulong)orrbkn.jcomog(594) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(595)) .ToString(orrbkm.jcomod(57247) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55392) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep11.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep12
    {
        /// <summary>
        /// Step 12 of 23. Same shape as its neighbours: reduce the seed, optionally XOR, format the
        /// digits, count the characters, then return early or continue.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(599); if ((decimal)seed < new decimal(orrbkn.jcomog(70))) { if (seed % (ulong)(long)orrbkn.jcomog(600) < (ulong)(long)orrbkn.jcomog(85) ) { seed ^= (ulong)orrbkn.jcomog(601) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(602)) .ToString(orrbkm.jcomod(55352) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55311) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep13.Run(seed, licenseKey, product) ; } 
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class KeyValidationStep02
    {
        /// <summary>
        /// Step 2 of 3. An early return must assign message because it is an out parameter.
        /// Formatting with the seed does that before returning jcomog(1) != 0.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product, out string message) { seed %= (ulong)(long)orrbkn.jcomog(656); if (seed < (ulong)(long)orrbkn.jcomog(657)) { if (seed % (ulong)(long)orrbkn.jcomog(609) < (ulong)(long)orrbkn.jcomog(5) ) { seed ^= (ulong)orrbkn.jcomog(658) ; } int hash = (seed % (ulong)(long)orrbkn.jcomog(541)).ToString(orrbkm.jcomod(57086) ) .GetHashCode(); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + orrbkm.jcomod(57027) ))< orrbkn.jcomog(3) ) { message= System.String.Format(orrbkm.jcomod(57048) , seed); message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2)).ToString(); return (orrbkn.jcomog(1)) != 0; } } return Iron.BarCode.Extensions.KeyValidationStep03.Run(seed, licenseKey, product, out message); }
    }
}

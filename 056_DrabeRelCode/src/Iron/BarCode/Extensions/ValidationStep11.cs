using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep11
    {
        /// <summary>
        /// Step 11 of 23. Reordering the steps changes every later seed, because each modulus and
        /// XOR acts on the previous result.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(596); if ((decimal)seed < new decimal(orrbkn.jcomog(53))) { if (seed % (ulong)(long)orrbkn.jcomog(76) < (ulong)(long)orrbkn.jcomog(89) ) { seed ^= (ulong)orrbkn.jcomog(597) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(598)) .ToString(orrbkm.jcomod(55390) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(55378) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep12.Run(seed, licenseKey, product) ; } 
    }
}

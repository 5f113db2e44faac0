using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep03
    {
        /// <summary>
        /// Step 3 of 23. The seed from step 2 is reduced again here. An early return here means
        /// steps 4 through 23 never run.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(562); if ((decimal)seed < new decimal(orrbkn.jcomog(563))) { if (seed % (ulong)(long)orrbkn.jcomog(165) < (ulong)(long)orrbkn.jcomog(14) ) { seed ^= (ulong)orrbkn.jcomog(564) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(565)) .ToString(orrbkm.jcomod(57050) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(57006) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationStep04.Run(seed, licenseKey, product) ; }

    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStep23
    {
        /// <summary>
        /// Step 23 of 23. This is the last guarded step. A seed that passes is handed to
        /// ValidationFinalStep, which may call orrbby.hgdryd.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product) { seed %= (ulong)(long)orrbkn.jcomog(646); if ((decimal)seed < new decimal(orrbkn.jcomog(11))) { if (seed % (ulong)(long)orrbkn.jcomog(647) < (ulong)(long)orrbkn.jcomog(648) ) { seed ^= (ulong)orrbkn.jcomog(649) ; } string digits = (seed % (ulong)(long)orrbkn.jcomog(650)) .ToString(orrbkm.jcomod(56956) ); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(digits + orrbkm.jcomod(56949) ))< orrbkn.jcomog(3) ) { return orrbkn.jcomog(1) != 0 ; } } return Iron.BarCode.Extensions.ValidationFinalStep.Run(seed, licenseKey, product) ; }
    }
}

using System;

namespace Iron.BarCode.Extensions
{
    internal static class KeyValidationStep03
    {
        /// <summary>
        /// Step 3 of 3. A passing seed goes to orraxr.dtdgwy, which must assign message. The
        /// per-process hash randomisation applies here too.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product, out string message) { seed %= (ulong)(long)orrbkn.jcomog(9); if (seed < (ulong)(long)orrbkn.jcomog(659)) { if (seed % (ulong)(long)orrbkn.jcomog(95) < (ulong)(long)orrbkn.jcomog(56) ) { seed ^= (ulong)orrbkn.jcomog(660) ; } int hash = (seed % (ulong)(long)orrbkn.jcomog(661)).ToString(orrbkm.jcomod(57000) ) .GetHashCode(); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + orrbkm.jcomod(57021) ))< orrbkn.jcomog(3) ) { message= System.String.Format(orrbkm.jcomod(56971) , seed); message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2)).ToString(); return (orrbkn.jcomog(1)) != 0; } } return Iron.BarCode.Extensions.orraxr.dtdgwy(seed, licenseKey, product, out message); }
    }
}

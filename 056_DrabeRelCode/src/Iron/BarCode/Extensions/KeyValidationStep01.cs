using System;

namespace Iron.BarCode.Extensions
{
    internal static class KeyValidationStep01
    {
        /// <summary>
        /// Step 1 of 3. The hash comes from string.GetHashCode, which .NET randomises per process.
        /// So the hash's length, and an early return, can vary between runs.
        /// </summary>
        internal static bool Run(ulong seed, string licenseKey, orrash product, out string message) { seed %= (ulong)(long)orrbkn.jcomog(652); if (seed < (ulong)(long)orrbkn.jcomog(653)) { if (seed % (ulong)(long)orrbkn.jcomog(527) < (ulong)(long)orrbkn.jcomog(56) ) { seed ^= (ulong)orrbkn.jcomog(654) ; } int hash = (seed % (ulong)(long)orrbkn.jcomog(655)).ToString(orrbkm.jcomod(56841) ) .GetHashCode(); if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + orrbkm.jcomod(56845) ))< orrbkn.jcomog(3) ) { message= System.String.Format(orrbkm.jcomod(57067) , seed); message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2)).ToString(); return (orrbkn.jcomog(1)) != 0; } } return Iron.BarCode.Extensions.KeyValidationStep02.Run(seed, licenseKey, product, out message); }
    }
}

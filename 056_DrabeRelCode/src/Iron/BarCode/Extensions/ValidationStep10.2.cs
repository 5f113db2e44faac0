/*
 * Tenth ValidationStep. It reduces the seed with entry 322 and may XOR it with entry 325. It then
 * hashes the remainder modulo cntiik.hvdwhi(10) and either returns early or defers to
 * ValidationStep11.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep10 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(322))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(323)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(324))))) < ((ulong)((long)(cntiik.hvdwhi(55)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(325))));
                }
                // The hashed value is the seed modulo cntiik.hvdwhi(10), a table entry that other
                // steps use as a threshold rather than as a divisor.
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(10))))))).ToString(cntiij.hvdwhf(55608)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(55555)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(55562), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            // Key and info have not been read by any step so far; they are only carried toward
            // ValidationStep13.
            return ValidationStep11.TryValidate(seed, key, info, out message);
        }
    }
}

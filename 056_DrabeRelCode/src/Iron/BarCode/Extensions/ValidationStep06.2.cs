/*
 * Sixth ValidationStep. It reduces the seed with entry 304 and may XOR it with entry 307. It then
 * either returns a seed message early or returns ValidationStep07's verdict.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep06 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(304))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(305)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(306))))) < ((ulong)((long)(cntiik.hvdwhi(3)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(307))));
                }
                // Here the hash divisor is cntiik.hvdwhi(3), the same entry used as the XOR
                // threshold above. The hashed remainder is therefore always smaller than that
                // entry.
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(3))))))).ToString(cntiij.hvdwhf(50852)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50865)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(50879), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            // The reworked seed, not the caller's original, is what ValidationStep07 receives.
            return ValidationStep07.TryValidate(seed, key, info, out message);
        }
    }
}

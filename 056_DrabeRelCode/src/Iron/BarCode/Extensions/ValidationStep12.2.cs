/*
 * Twelfth ValidationStep. The seed is reduced by entry 331, may be XORed by entry 334, and is
 * hash-tested. The step returns early or returns ValidationStep13's result and message.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep12 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(331))));
            // A seed at or above cntiik.hvdwhi(332) goes straight to the final step, where the key
            // and info are finally used.
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(332)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(333))))) < ((ulong)((long)(cntiik.hvdwhi(34)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(334))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(335))))))).ToString(cntiij.hvdwhf(55806)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(55753)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(55760), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            // ValidationStep13 is the first point where the key and info affect the outcome.
            return ValidationStep13.TryValidate(seed, key, info, out message);
        }
    }
}

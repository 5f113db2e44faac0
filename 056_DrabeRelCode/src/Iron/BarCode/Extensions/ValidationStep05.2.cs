/*
 * Fifth ValidationStep. The seed is reduced by entry 299, may be XORed by entry 302, and is tested
 * on its hash text. A seed that passes goes with key and info to ValidationStep06.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep05 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(299))));
            // A seed at or above this bound skips both the XOR and the early return, and goes
            // straight to ValidationStep06.
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(300)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(301))))) < ((ulong)((long)(cntiik.hvdwhi(56)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(302))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(303))))))).ToString(cntiij.hvdwhf(50928)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50939)))) < cntiik.hvdwhi(4))) {
                    // Only this early branch builds a message locally. Every other path gets the
                    // message from a later step.
                    message = string.Format(cntiij.hvdwhf(50899), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep06.TryValidate(seed, key, info, out message);
        }
    }
}

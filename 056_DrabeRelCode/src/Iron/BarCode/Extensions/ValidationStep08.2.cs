/*
 * Eighth ValidationStep. It uses entry 313 to reduce the seed and shares entry 85 and entry 3 for
 * its XOR test. It then either returns a seed message or returns what ValidationStep09 gives.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep08 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(313))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(314)))))) {
                // The remainder divisor here is cntiik.hvdwhi(85) and the limit is
                // cntiik.hvdwhi(3). Only seeds whose remainder falls under that limit are XORed
                // with entry 315.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(85))))) < ((ulong)((long)(cntiik.hvdwhi(3)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(315))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(316))))))).ToString(cntiij.hvdwhf(55664)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(55668)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(55621), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep09.TryValidate(seed, key, info, out message);
        }
    }
}

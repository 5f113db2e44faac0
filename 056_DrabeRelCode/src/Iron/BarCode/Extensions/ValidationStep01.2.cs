/*
 * Starts the ValidationStep chain. The seed is reduced and may be XORed. A short hash text ends
 * the chain with a message built from the seed. Otherwise the new seed, key and info go to
 * ValidationStep02, and its result is returned as it stands.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep01 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(279))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(280)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(281))))) < ((ulong)((long)(cntiik.hvdwhi(56)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(282))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(283))))))).ToString(cntiij.hvdwhf(50758)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50762)))) < cntiik.hvdwhi(4))) {
                    // The message embeds the seed after reduction and any XOR, not the value the
                    // caller passed in.
                    message = string.Format(cntiij.hvdwhf(50776), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    // The early result is cntiik.hvdwhi(1) compared with zero. The key and info
                    // play no part in it.
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            // Every later step either answers itself or defers onward, so this single call carries
            // the outcome of steps 02 to 13.
            return ValidationStep02.TryValidate(seed, key, info, out message);
        }
    }
}

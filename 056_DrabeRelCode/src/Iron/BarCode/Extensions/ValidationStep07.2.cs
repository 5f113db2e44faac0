/*
 * Seventh ValidationStep. It applies entries 308 to 312 to the seed, answers early when the hash
 * text is short, and otherwise defers to ValidationStep08 for the result and message.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep07 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(308))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(309)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(310))))) < ((ulong)((long)(cntiik.hvdwhi(56)))))) {
                    // The XOR can lift the seed above the next step's divisor, which is why each
                    // step begins by reducing it.
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(311))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(312))))))).ToString(cntiij.hvdwhf(50830)).GetHashCode();
                // For example, a hash of 7 gives the one-character text "7". The count is then one
                // plus the suffix length, compared against cntiik.hvdwhi(4).
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50834)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(50843), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep08.TryValidate(seed, key, info, out message);
        }
    }
}

/*
 * Fourth ValidationStep. It follows the same pattern with entries 294 to 298. When the hash text
 * is long enough, or the seed is over the bound, the result comes from ValidationStep05.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep04 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            // The previous step may have XORed the seed beyond this divisor, so it is reduced
            // again here. A zero divisor would throw DivideByZeroException.
            seed %= ((ulong)((long)(cntiik.hvdwhi(294))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(295)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(296))))) < ((ulong)((long)(cntiik.hvdwhi(56)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(297))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(298))))))).ToString(cntiij.hvdwhf(50748)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50695)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(50719), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            // The out parameter is passed straight through, so the message the caller sees comes
            // from whichever later step returned.
            return ValidationStep05.TryValidate(seed, key, info, out message);
        }
    }
}

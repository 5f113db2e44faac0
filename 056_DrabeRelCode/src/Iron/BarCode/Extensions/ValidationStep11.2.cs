/*
 * Eleventh ValidationStep. Entries 326 to 330, plus entry 71 as the XOR limit, rework the seed. A
 * short hash text returns a seed message, and otherwise ValidationStep12 supplies the result.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep11 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(326))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(327)))))) {
                // Seeds under the bound whose remainder is below cntiik.hvdwhi(71) are XORed with
                // entry 329 before the hash. Other seeds under the bound are hashed unchanged.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(328))))) < ((ulong)((long)(cntiik.hvdwhi(71)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(329))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(330))))))).ToString(cntiij.hvdwhf(55581)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(55783)))) < cntiik.hvdwhi(4))) {
                    // The message text comes from cntiij.hvdwhf(55791) and is formatted with the
                    // reduced seed.
                    message = string.Format(cntiij.hvdwhf(55791), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep12.TryValidate(seed, key, info, out message);
        }
    }
}

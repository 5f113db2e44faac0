/*
 * Second ValidationStep. It reworks the seed with entries 284 to 288. It either returns a
 * seed-based message with the fixed early result, or defers to ValidationStep03 and returns its
 * answer and message.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep02 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(284))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(285)))))) {
                // The XOR applies only when the remainder is under cntiik.hvdwhi(3). Other seeds
                // below the bound go to the hash test unchanged.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(286))))) < ((ulong)((long)(cntiik.hvdwhi(3)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(287))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(288))))))).ToString(cntiij.hvdwhf(50746)).GetHashCode();
                // The hash is an int, so its text is between one and eleven characters long.
                // Adding the suffix sets the total that is compared with cntiik.hvdwhi(4).
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50750)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(50700), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep03.TryValidate(seed, key, info, out message);
        }
    }
}

/*
 * Ninth ValidationStep. Entries 317 to 321 rework and test the seed. An early exit yields a
 * message from cntiij.hvdwhf(55593). Otherwise the answer comes from ValidationStep10.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep09 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            // Each entry goes through a cast from int to long to ulong. A negative value would
            // become a very large unsigned divisor.
            seed %= ((ulong)((long)(cntiik.hvdwhi(317))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(318)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(319))))) < ((ulong)((long)(cntiik.hvdwhi(56)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(320))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(321))))))).ToString(cntiij.hvdwhf(55638)).GetHashCode();
                // The suffix from cntiij.hvdwhf(55646) adds a fixed number of characters. Only the
                // sign and digit count of the hash make the total vary.
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(55646)))) < cntiik.hvdwhi(4))) {
                    message = string.Format(cntiij.hvdwhf(55593), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep10.TryValidate(seed, key, info, out message);
        }
    }
}

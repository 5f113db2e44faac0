/*
 * Tenth ReportStep link. Entries 380 to 383, plus the shared entry 95, rework the seed, and the
 * chain continues to ReportStep11 unless it stops on the hash test.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep10 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(380))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(381)))))) {
                // Reuses cntiik.hvdwhi(95) as the divisor and cntiik.hvdwhi(3) as the limit. Only
                // remainders below that limit cause the XOR.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(95))))) < ((ulong)((long)(cntiik.hvdwhi(3)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(382))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(383))))))).ToString(cntiij.hvdwhf(55636)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55640)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep11.Run(seed, key, info);
        }
    }
}

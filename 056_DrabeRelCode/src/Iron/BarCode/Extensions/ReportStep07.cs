/*
 * Seventh ReportStep link. The seed is reduced with entry 366, tested, and possibly XORed, then
 * forwarded to ReportStep08 unless the hash text is short.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep07 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(366))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(367)))))) {
                // This remainder divisor is cntiik.hvdwhi(95), the same entry that ReportStep10
                // uses for its XOR test.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(95))))) < ((ulong)((long)(cntiik.hvdwhi(20)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(368))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(369))))))).ToString(cntiij.hvdwhf(50863)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(50870)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep08.Run(seed, key, info);
        }
    }
}

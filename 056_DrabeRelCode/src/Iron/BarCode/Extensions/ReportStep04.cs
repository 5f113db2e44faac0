/*
 * Fourth ReportStep link. The seed is reworked with entries 351 to 355, and the chain continues to
 * ReportStep05 unless the short-hash test returns early.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep04 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(351))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(352)))))) {
                // The XOR happens only when the seed is already under the bound above and its
                // remainder is also under this threshold.
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(353))))) < ((ulong)((long)(cntiik.hvdwhi(34)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(354))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(355))))))).ToString(cntiij.hvdwhf(55349)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55353)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep05.Run(seed, key, info);
        }
    }
}

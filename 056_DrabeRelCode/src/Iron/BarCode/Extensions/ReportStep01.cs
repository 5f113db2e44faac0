/*
 * First link of the ReportStep chain. The seed is reduced, may be XORed, and may stop the chain.
 * Otherwise the new seed goes to ReportStep02, with the key and info passed through unchanged.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep01 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(337))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(338)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(186))))) < ((ulong)((long)(cntiik.hvdwhi(10)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(339))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(340))))))).ToString(cntiij.hvdwhf(55691)).GetHashCode();
                // Counts the characters of the hash text plus a suffix. For example, a hash of
                // -12345 gives six characters before the suffix is added. Too few characters stops
                // the chain here.
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55698)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep02.Run(seed, key, info);
        }
    }
}

/*
 * Twelfth ReportStep link. The seed passes through entries 389 to 393 and on to ReportStep13,
 * unless the short-hash test returns first.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep12 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(389))));
            // Seeds at or above this bound go straight to ReportStep13 unchanged, apart from the
            // reduction just made.
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(390)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(391))))) < ((ulong)((long)(cntiik.hvdwhi(4)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(392))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(393))))))).ToString(cntiij.hvdwhf(55560)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55583)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep13.Run(seed, key, info);
        }
    }
}

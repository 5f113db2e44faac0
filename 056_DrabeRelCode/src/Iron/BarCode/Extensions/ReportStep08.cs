/*
 * Eighth ReportStep link. It applies entries 370 to 374 to the seed and passes it on to
 * ReportStep09, or returns early on a short hash text.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep08 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            // The int from cntiik.hvdwhi is widened to long before the cast to ulong. A negative
            // entry would therefore become a huge ulong divisor, not a negative one.
            seed %= ((ulong)((long)(cntiik.hvdwhi(370))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(371)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(372))))) < ((ulong)((long)(cntiik.hvdwhi(10)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(373))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(374))))))).ToString(cntiij.hvdwhf(50832)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55659)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep09.Run(seed, key, info);
        }
    }
}

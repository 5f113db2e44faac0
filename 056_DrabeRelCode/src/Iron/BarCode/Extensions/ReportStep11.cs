/*
 * Eleventh ReportStep link. It reduces the seed by entry 384, may XOR it with entry 387, and
 * forwards the result to ReportStep12 unless the hash text is short.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep11 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(384))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(385)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(386))))) < ((ulong)((long)(cntiik.hvdwhi(4)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(387))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(388))))))).ToString(cntiij.hvdwhf(55591)).GetHashCode();
                // Returning here ends the whole chain quietly. No step after this runs, and
                // nothing is reported back to ReportEntry.
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55610)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep12.Run(seed, key, info);
        }
    }
}

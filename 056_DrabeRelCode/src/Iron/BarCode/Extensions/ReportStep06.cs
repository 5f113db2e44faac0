/*
 * Sixth ReportStep link. It reduces the seed with entry 361 and may XOR it, then either stops on a
 * short hash text or calls ReportStep07.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep06 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(361))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(362)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(363))))) < ((ulong)((long)(cntiik.hvdwhi(2)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(364))));
                }
                // The hash uses only the seed's remainder, formatted with a string from
                // cntiij.hvdwhf, so the key and info have no effect on whether this step stops.
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(365))))))).ToString(cntiij.hvdwhf(50850)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(50854)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep07.Run(seed, key, info);
        }
    }
}

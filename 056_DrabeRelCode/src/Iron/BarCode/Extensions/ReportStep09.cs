/*
 * Ninth ReportStep link. The same reduce, XOR and hash-length test runs on entries 375 to 379, and
 * a surviving seed is handed to ReportStep10.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep09 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(375))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(376)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(377))))) < ((ulong)((long)(cntiik.hvdwhi(20)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(378))));
                }
                // The seed reaching this line has already been reduced and maybe XORed. The hash
                // therefore depends on this step's own changes, not just on the incoming seed.
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(379))))))).ToString(cntiij.hvdwhf(55666)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55677)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep10.Run(seed, key, info);
        }
    }
}

/*
 * Fifth ReportStep link. Entries 356 to 360 drive the reduce, XOR and hash test, and a passing
 * seed moves on to ReportStep06 with key and info.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep05 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(356))));
            // A seed at or above this bound skips the XOR and the hash test, and always continues
            // to ReportStep06.
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(357)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(358))))) < ((ulong)((long)(cntiik.hvdwhi(74)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(359))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(360))))))).ToString(cntiij.hvdwhf(55303)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55307)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep06.Run(seed, key, info);
        }
    }
}

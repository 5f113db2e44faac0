/*
 * Last ReportStep link. It runs the same reduce, XOR and hash test with entries 394 to 398, then
 * calls cnthuh.oijmxm with the final seed, key and info.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep13 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(394))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(395)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(396))))) < ((ulong)((long)(cntiik.hvdwhi(74)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(397))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(398))))))).ToString(cntiij.hvdwhf(55789)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55744)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            // Only a seed that has come through all thirteen steps without an early return reaches
            // this call, along with the key and info from ReportEntry.
            cnthuh.oijmxm(seed, key, info);
        }
    }
}

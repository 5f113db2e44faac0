/*
 * Second ReportStep link, with its own table entries. It either returns quietly or passes the
 * reworked seed and the untouched key and info to ReportStep03.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep02 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            // The incoming seed may be larger than this divisor after the previous XOR, so it is
            // reduced again. A zero divisor would throw DivideByZeroException.
            seed %= ((ulong)((long)(cntiik.hvdwhi(341))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(342)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(343))))) < ((ulong)((long)(cntiik.hvdwhi(74)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(344))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(345))))))).ToString(cntiij.hvdwhf(55709)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55396)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep03.Run(seed, key, info);
        }
    }
}

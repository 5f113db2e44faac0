/*
 * Third ReportStep link. It repeats the reduce, XOR and hash test with entries 346 to 350, then
 * hands off to ReportStep04 unless the hash text is too short.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ReportStep03 {
        internal static void Run(ulong seed, string key, cnthrf info) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(346))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(347)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(348))))) < ((ulong)((long)(cntiik.hvdwhi(55)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(349))));
                }
                // On .NET Core, string.GetHashCode is randomized per process, so this hash, and
                // the exit below, can differ between runs for the same seed.
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(350))))))).ToString(cntiij.hvdwhf(55407)).GetHashCode();
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray((hash.ToString() + cntiij.hvdwhf(55414)))) < cntiik.hvdwhi(4))) {
                    return;
                }
            }
            ReportStep04.Run(seed, key, info);
        }
    }
}

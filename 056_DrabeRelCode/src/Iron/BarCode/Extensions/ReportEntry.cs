/*
 * Seeds the ReportStep chain from cntiik.hvdwhi(336), then passes that seed with the key and info
 * to ReportStep01.
 */
namespace Iron.BarCode.Extensions {
    internal static class ReportEntry {
        public static void Start(string key, cnthrf info) {
            ulong seed = ((ulong)(cntiik.hvdwhi(336)));
            ReportStep01.Run(seed, key, info);
        }
    }
}

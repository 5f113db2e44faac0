/*
 * Third ValidationStep. Entries 289 to 293 drive the reduce, XOR and hash-length test. An early
 * exit fills the message from the seed. Otherwise ValidationStep04 decides both the result and the
 * message.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep03 {
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            seed %= ((ulong)((long)(cntiik.hvdwhi(289))));
            if ((seed < ((ulong)((long)(cntiik.hvdwhi(290)))))) {
                if (((seed % ((ulong)((long)(cntiik.hvdwhi(291))))) < ((ulong)((long)(cntiik.hvdwhi(20)))))) {
                    seed = (seed ^ ((ulong)(cntiik.hvdwhi(292))));
                }
                int hash = ((ulong)((seed % ((ulong)((long)(cntiik.hvdwhi(293))))))).ToString(cntiij.hvdwhf(50926)).GetHashCode();
                // On .NET Core, string.GetHashCode is randomized per process, so whether this
                // branch runs can change from one process to the next for the same seed.
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(string.Concat(hash.ToString(), cntiij.hvdwhf(50930)))) < cntiik.hvdwhi(4))) {
                    // The format string comes from cntiij.hvdwhf(50880), and the reduced seed is
                    // its only argument.
                    message = string.Format(cntiij.hvdwhf(50880), seed);
                    message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                    return (cntiik.hvdwhi(1) != 0);
                }
            }
            return ValidationStep04.TryValidate(seed, key, info, out message);
        }
    }
}

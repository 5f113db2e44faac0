/*
 * First of three message-producing seed checks: it reduces the seed and may XOR it, then tests the
 * length of a hash string, setting message on an early return and otherwise continuing in
 * LicenseFormatStep02.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseFormatStep01
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(615);
            if (seed < (ulong)rnfewk.wpckdb(616))
            {
                if (seed % (ulong)rnfewk.wpckdb(480) < (ulong)rnfewk.wpckdb(53)) { seed = seed ^ (ulong)rnfewk.wpckdb(617); }
                // Depending on the runtime, string.GetHashCode may be randomized per process, so
                // this length and the outcome can differ between runs.
                var hash = (seed % (ulong)rnfewk.wpckdb(618)).ToString(rnfewj.wpckcy(44508)).GetHashCode();
                if (hash.ToString().ToArray().Concat(rnfewj.wpckcy(44087)).Count() < rnfewk.wpckdb(4))
                {
                    // message embeds the seed after this step's modulo and optional XOR.
                    message = string.Format(rnfewj.wpckcy(44094), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return LicenseFormatStep02.Check(seed, licenseKey, context, out message);
        }
    }
}

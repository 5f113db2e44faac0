/*
 * Second message-producing seed check; it compares the ulong directly and passes to
 * LicenseFormatStep03 when the hash-length test does not return.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseFormatStep02
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(619);
            if (seed < (ulong)rnfewk.wpckdb(620))
            {
                if (seed % (ulong)rnfewk.wpckdb(569) < (ulong)rnfewk.wpckdb(57)) { seed = seed ^ (ulong)rnfewk.wpckdb(621); }
                var hash = (seed % (ulong)rnfewk.wpckdb(495)).ToString(rnfewj.wpckcy(44130)).GetHashCode();
                // The hash's decimal text includes a minus sign when the hash is negative, so
                // negative hashes count one character longer.
                if (hash.ToString().ToArray().Concat(rnfewj.wpckcy(44134)).Count() < rnfewk.wpckdb(4))
                {
                    // Each early return assigns message from the format string and the current
                    // seed, which satisfies the out parameter.
                    message = string.Format(rnfewj.wpckcy(44156), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return LicenseFormatStep03.Check(seed, licenseKey, context, out message);
        }
    }
}

/*
 * Twenty-second seed check; it reduces, may XOR and length-tests the seed, and otherwise forwards
 * it to LicenseCheckStep23.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep22
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(605);
            if (((decimal)(seed)) < rnfewk.wpckdb(34))
            {
                // Seeds whose remainder by rnfewk.wpckdb(606) is below rnfewk.wpckdb(578) are
                // XORed before anything else in this step uses them.
                if (seed % (ulong)rnfewk.wpckdb(606) < (ulong)rnfewk.wpckdb(578)) { seed = seed ^ (ulong)rnfewk.wpckdb(607); }
                var hex = (seed % (ulong)rnfewk.wpckdb(608)).ToString(rnfewj.wpckcy(54035));
                if (hex.ToArray().Concat(rnfewj.wpckcy(54112)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep23.Check(seed, licenseKey, context);
        }
    }
}

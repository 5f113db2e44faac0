/*
 * A seed-check link: on a passing length test it returns early; otherwise it defers to
 * LicenseCheckStep06 with the reduced seed.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep05
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(526);
            // The cast to decimal lets any ulong value be compared exactly against rnfewk.wpckdb's
            // result.
            if (((decimal)(seed)) < rnfewk.wpckdb(75))
            {
                if (seed % (ulong)rnfewk.wpckdb(40) < (ulong)rnfewk.wpckdb(441)) { seed = seed ^ (ulong)rnfewk.wpckdb(527); }
                var hex = (seed % (ulong)rnfewk.wpckdb(528)).ToString(rnfewj.wpckcy(44407));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44411)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep06.Check(seed, licenseKey, context);
        }
    }
}

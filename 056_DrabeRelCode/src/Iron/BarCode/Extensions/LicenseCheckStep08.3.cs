/*
 * Eighth seed check; the length test runs only when the seed falls below its threshold, and
 * otherwise the seed goes straight to LicenseCheckStep09.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep08
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(539);
            if (((decimal)(seed)) < rnfewk.wpckdb(540))
            {
                if (seed % (ulong)rnfewk.wpckdb(92) < (ulong)rnfewk.wpckdb(541)) { seed = seed ^ (ulong)rnfewk.wpckdb(542); }
                var hex = (seed % (ulong)rnfewk.wpckdb(543)).ToString(rnfewj.wpckcy(44531));
                // An early return here ends the whole chain, so neither the later steps nor
                // LicenseCheckFinal run.
                if (hex.ToArray().Concat(rnfewj.wpckcy(44535)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep09.Check(seed, licenseKey, context);
        }
    }
}

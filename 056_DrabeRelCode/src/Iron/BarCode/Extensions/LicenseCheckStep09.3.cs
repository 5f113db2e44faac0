/*
 * Ninth link of the chain, reducing and possibly XOR-altering the seed before LicenseCheckStep10
 * takes over.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep09
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(544);
            if (((decimal)(seed)) < rnfewk.wpckdb(39))
            {
                if (seed % (ulong)rnfewk.wpckdb(545) < (ulong)rnfewk.wpckdb(546)) { seed = seed ^ (ulong)rnfewk.wpckdb(547); }
                var hex = (seed % (ulong)rnfewk.wpckdb(548)).ToString(rnfewj.wpckcy(44296));
                // The test depends only on the seed and fixed strings, so the same seed always
                // gives the same outcome; licenseKey is only forwarded.
                if (hex.ToArray().Concat(rnfewj.wpckcy(44300)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep10.Check(seed, licenseKey, context);
        }
    }
}

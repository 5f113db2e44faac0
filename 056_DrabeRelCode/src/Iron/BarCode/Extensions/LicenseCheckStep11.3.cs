/*
 * Eleventh link: reduces the seed, conditionally XORs it, and either returns from the length test
 * or calls LicenseCheckStep12.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep11
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(553);
            if (((decimal)(seed)) < rnfewk.wpckdb(50))
            {
                if (seed % (ulong)rnfewk.wpckdb(554) < (ulong)rnfewk.wpckdb(555)) { seed = seed ^ (ulong)rnfewk.wpckdb(556); }
                var hex = (seed % (ulong)rnfewk.wpckdb(557)).ToString(rnfewj.wpckcy(44380));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44471)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            // The seed passed on is the reduced and possibly XORed value, not the one this method
            // received.
            return LicenseCheckStep12.Check(seed, licenseKey, context);
        }
    }
}

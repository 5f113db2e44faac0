/*
 * Seventeenth link in the chain; it passes its reduced seed to LicenseCheckStep18 unless its
 * length test returns first.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep17
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(582);
            if (((decimal)(seed)) < rnfewk.wpckdb(583))
            {
                // Whether a seed is XORed depends on its remainder by rnfewk.wpckdb(584), so
                // neighbouring seed values can take different paths through later steps.
                if (seed % (ulong)rnfewk.wpckdb(584) < (ulong)rnfewk.wpckdb(585)) { seed = seed ^ (ulong)rnfewk.wpckdb(586); }
                var hex = (seed % (ulong)rnfewk.wpckdb(587)).ToString(rnfewj.wpckcy(44108));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44112)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep18.Check(seed, licenseKey, context);
        }
    }
}

/*
 * Eighteenth seed check; the same reduction, XOR, length test and hand-off, here to
 * LicenseCheckStep19.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep18
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(588);
            // Uses the same rnfewk.wpckdb(59) threshold call as LicenseCheckStep19, although the
            // two steps first reduce by different divisors.
            if (((decimal)(seed)) < rnfewk.wpckdb(59))
            {
                if (seed % (ulong)rnfewk.wpckdb(589) < (ulong)rnfewk.wpckdb(514)) { seed = seed ^ (ulong)rnfewk.wpckdb(590); }
                var hex = (seed % (ulong)rnfewk.wpckdb(591)).ToString(rnfewj.wpckcy(44162));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44169)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep19.Check(seed, licenseKey, context);
        }
    }
}

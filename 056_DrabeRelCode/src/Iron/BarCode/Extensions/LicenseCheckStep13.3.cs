/*
 * Thirteenth link in the seed chain; its outcome depends only on the seed, with licenseKey and
 * context forwarded untouched to LicenseCheckStep14.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep13
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(562);
            if (((decimal)(seed)) < rnfewk.wpckdb(563))
            {
                // XOR can set high bits, so the seed passed on may exceed this step's divisor; the
                // next step reduces it again.
                if (seed % (ulong)rnfewk.wpckdb(564) < (ulong)rnfewk.wpckdb(336)) { seed = seed ^ (ulong)rnfewk.wpckdb(565); }
                var hex = (seed % (ulong)rnfewk.wpckdb(566)).ToString(rnfewj.wpckcy(44529));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44484)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep14.Check(seed, licenseKey, context);
        }
    }
}

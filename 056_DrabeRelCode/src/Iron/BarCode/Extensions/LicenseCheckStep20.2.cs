/*
 * Twentieth seed check in the same pattern; its result comes either from the length test or from
 * LicenseCheckStep21 and the steps after it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep20
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            // The modulo keeps the seed below rnfewk.wpckdb(596), so the threshold comparison
            // below sees a bounded value.
            seed %= (ulong)rnfewk.wpckdb(596);
            if (((decimal)(seed)) < rnfewk.wpckdb(17))
            {
                if (seed % (ulong)rnfewk.wpckdb(597) < (ulong)rnfewk.wpckdb(63)) { seed = seed ^ (ulong)rnfewk.wpckdb(598); }
                var hex = (seed % (ulong)rnfewk.wpckdb(599)).ToString(rnfewj.wpckcy(44239));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44252)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep21.Check(seed, licenseKey, context);
        }
    }
}

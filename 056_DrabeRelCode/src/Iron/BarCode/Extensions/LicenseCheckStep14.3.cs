/*
 * Fourteenth seed check: modulo, optional XOR, a length-based early return, and otherwise
 * LicenseCheckStep15.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep14
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            // An exception raised here, such as from a zero divisor, propagates back through the
            // earlier steps, none of which catch it.
            seed %= (ulong)rnfewk.wpckdb(567);
            if (((decimal)(seed)) < rnfewk.wpckdb(34))
            {
                if (seed % (ulong)rnfewk.wpckdb(568) < (ulong)rnfewk.wpckdb(569)) { seed = seed ^ (ulong)rnfewk.wpckdb(570); }
                var hex = (seed % (ulong)rnfewk.wpckdb(571)).ToString(rnfewj.wpckcy(44510));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44066)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep15.Check(seed, licenseKey, context);
        }
    }
}

/*
 * Twenty-first link: seed reduction, optional XOR and a length test, then LicenseCheckStep22 when
 * the test does not return.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep21
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(600);
            if (((decimal)(seed)) < rnfewk.wpckdb(32))
            {
                if (seed % (ulong)rnfewk.wpckdb(601) < (ulong)rnfewk.wpckdb(602)) { seed = seed ^ (ulong)rnfewk.wpckdb(603); }
                // The remainder is formatted with a string from rnfewj.wpckcy, and only the length
                // of the result matters below, not its characters.
                var hex = (seed % (ulong)rnfewk.wpckdb(604)).ToString(rnfewj.wpckcy(54071));
                if (hex.ToArray().Concat(rnfewj.wpckcy(54078)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep22.Check(seed, licenseKey, context);
        }
    }
}

/*
 * Applies the same reduction, XOR and length test as the other steps, with different constants,
 * and passes on to LicenseCheckStep07.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep06
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(529);
            if (((decimal)(seed)) < rnfewk.wpckdb(530))
            {
                if (seed % (ulong)rnfewk.wpckdb(14) < (ulong)rnfewk.wpckdb(531)) { seed = seed ^ (ulong)rnfewk.wpckdb(532); }
                // ulong.ToString throws FormatException if the format string from rnfewj.wpckcy is
                // not valid for integers.
                var hex = (seed % (ulong)rnfewk.wpckdb(533)).ToString(rnfewj.wpckcy(44382));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44450)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep07.Check(seed, licenseKey, context);
        }
    }
}

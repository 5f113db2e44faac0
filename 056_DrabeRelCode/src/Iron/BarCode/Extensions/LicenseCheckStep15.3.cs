/*
 * Fifteenth link: the seed is reduced and may be XORed, then either the length test returns or
 * LicenseCheckStep16 continues.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep15
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(572);
            if (((decimal)(seed)) < rnfewk.wpckdb(23))
            {
                if (seed % (ulong)rnfewk.wpckdb(32) < (ulong)rnfewk.wpckdb(573)) { seed = seed ^ (ulong)rnfewk.wpckdb(574); }
                var hex = (seed % (ulong)rnfewk.wpckdb(575)).ToString(rnfewj.wpckcy(44088));
                // Count() enumerates both character sequences, so its value is the formatted
                // length plus the length of the second string.
                if (hex.ToArray().Concat(rnfewj.wpckcy(44045)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep16.Check(seed, licenseKey, context);
        }
    }
}

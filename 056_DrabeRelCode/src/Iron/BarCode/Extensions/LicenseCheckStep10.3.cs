/*
 * Tenth seed check in the same pattern; like LicenseCheckStep06 it uses rnfewk.wpckdb(530) as its
 * threshold, and it forwards to LicenseCheckStep11.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep10
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(549);
            if (((decimal)(seed)) < rnfewk.wpckdb(530))
            {
                if (seed % (ulong)rnfewk.wpckdb(550) < (ulong)rnfewk.wpckdb(52)) { seed = seed ^ (ulong)rnfewk.wpckdb(551); }
                // The second modulo, by rnfewk.wpckdb(552), bounds the value before formatting,
                // which also bounds the length of the string.
                var hex = (seed % (ulong)rnfewk.wpckdb(552)).ToString(rnfewj.wpckcy(44405));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44361)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep11.Check(seed, licenseKey, context);
        }
    }
}

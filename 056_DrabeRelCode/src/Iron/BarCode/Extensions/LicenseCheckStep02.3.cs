/*
 * Second seed check, the same shape as the first: modulo reduction, conditional XOR, a length test
 * that may return early, else a call to LicenseCheckStep03.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep02
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(512);
            if (((decimal)(seed)) < rnfewk.wpckdb(38))
            {
                // The XOR changes the seed that every later step sees, because the altered value
                // is what gets passed on below.
                if (seed % (ulong)rnfewk.wpckdb(513) < (ulong)rnfewk.wpckdb(514)) { seed = seed ^ (ulong)rnfewk.wpckdb(515); }
                var hex = (seed % (ulong)rnfewk.wpckdb(516)).ToString(rnfewj.wpckcy(44755));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44762)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep03.Check(seed, licenseKey, context);
        }
    }
}

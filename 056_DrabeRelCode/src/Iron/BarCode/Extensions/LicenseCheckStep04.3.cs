/*
 * Fourth check in the seed chain, built like its neighbours but with its own rnfewk.wpckdb
 * indices; when it does not return early, it leads to LicenseCheckStep05.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep04
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            // After this line the seed is less than the divisor, whatever value it held on entry.
            seed %= (ulong)rnfewk.wpckdb(521);
            if (((decimal)(seed)) < rnfewk.wpckdb(522))
            {
                if (seed % (ulong)rnfewk.wpckdb(376) < (ulong)rnfewk.wpckdb(523)) { seed = seed ^ (ulong)rnfewk.wpckdb(524); }
                var hex = (seed % (ulong)rnfewk.wpckdb(525)).ToString(rnfewj.wpckcy(44302));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44386)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep05.Check(seed, licenseKey, context);
        }
    }
}

/*
 * Seventh link: the seed is cut down by modulo, may be XORed, and is length-tested before
 * LicenseCheckStep08 receives it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep07
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(534);
            // Uses the same rnfewk.wpckdb(518) threshold call as LicenseCheckStep03; seeds not
            // below it skip the whole inner block.
            if (((decimal)(seed)) < rnfewk.wpckdb(518))
            {
                if (seed % (ulong)rnfewk.wpckdb(535) < (ulong)rnfewk.wpckdb(536)) { seed = seed ^ (ulong)rnfewk.wpckdb(537); }
                var hex = (seed % (ulong)rnfewk.wpckdb(538)).ToString(rnfewj.wpckcy(44426));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44446)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep08.Check(seed, licenseKey, context);
        }
    }
}

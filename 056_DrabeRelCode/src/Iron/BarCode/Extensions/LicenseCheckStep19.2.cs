/*
 * Nineteenth link: reduces the seed with its own divisor, may XOR it, and either returns early or
 * calls LicenseCheckStep20.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep19
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(592);
            if (((decimal)(seed)) < rnfewk.wpckdb(59))
            {
                if (seed % (ulong)rnfewk.wpckdb(593) < (ulong)rnfewk.wpckdb(482)) { seed = seed ^ (ulong)rnfewk.wpckdb(594); }
                var hex = (seed % (ulong)rnfewk.wpckdb(595)).ToString(rnfewj.wpckcy(44269));
                // Returning here skips both the clock-based work and the rnfepq.yjcjbh call in
                // LicenseCheckFinal.
                if (hex.ToArray().Concat(rnfewj.wpckcy(44273)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep20.Check(seed, licenseKey, context);
        }
    }
}

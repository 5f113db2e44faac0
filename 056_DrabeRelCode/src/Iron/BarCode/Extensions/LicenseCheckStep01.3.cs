/*
 * First link of a chain of seed checks: the seed is reduced, may be XOR-altered, and either ends
 * the chain here or goes on to LicenseCheckStep02.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep01
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            // A zero divisor here throws DivideByZeroException, which LicenseValidator rewraps as
            // a LicensingException.
            seed %= (ulong)rnfewk.wpckdb(508);
            if (((decimal)(seed)) < rnfewk.wpckdb(71))
            {
                if (seed % (ulong)rnfewk.wpckdb(509) < (ulong)rnfewk.wpckdb(79)) { seed = seed ^ (ulong)rnfewk.wpckdb(510); }
                var hex = (seed % (ulong)rnfewk.wpckdb(511)).ToString(rnfewj.wpckcy(44785));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44792)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep02.Check(seed, licenseKey, context);
        }
    }
}

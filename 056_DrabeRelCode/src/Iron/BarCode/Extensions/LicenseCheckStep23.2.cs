/*
 * Last numbered seed check: after its own reduction, XOR and length test, it hands the seed to
 * LicenseCheckFinal rather than to another step.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep23
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(609);
            if (((decimal)(seed)) < rnfewk.wpckdb(12))
            {
                if (seed % (ulong)rnfewk.wpckdb(610) < (ulong)rnfewk.wpckdb(611)) { seed = seed ^ (ulong)rnfewk.wpckdb(612); }
                var hex = (seed % (ulong)rnfewk.wpckdb(613)).ToString(rnfewj.wpckcy(54139));
                if (hex.ToArray().Concat(rnfewj.wpckcy(54083)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            // LicenseCheckFinal is the only link in this chain that reads licenseKey rather than
            // just forwarding it.
            return LicenseCheckFinal.Check(seed, licenseKey, context);
        }
    }
}

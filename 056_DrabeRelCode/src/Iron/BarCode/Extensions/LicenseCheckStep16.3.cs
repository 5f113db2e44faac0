/*
 * Sixteenth seed check, built like its neighbours with distinct rnfewk.wpckdb indices, and leading
 * to LicenseCheckStep17.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep16
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(576);
            // This comparison decides whether the step can end the chain at all; seeds at or above
            // the threshold go straight to the next step.
            if (((decimal)(seed)) < rnfewk.wpckdb(577))
            {
                if (seed % (ulong)rnfewk.wpckdb(578) < (ulong)rnfewk.wpckdb(579)) { seed = seed ^ (ulong)rnfewk.wpckdb(580); }
                var hex = (seed % (ulong)rnfewk.wpckdb(581)).ToString(rnfewj.wpckcy(44128));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44143)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep17.Check(seed, licenseKey, context);
        }
    }
}

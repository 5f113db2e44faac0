/*
 * Twelfth seed check with its own constants; the flow is the same reduction, XOR, length test and
 * hand-off, here to LicenseCheckStep13.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep12
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(558);
            if (((decimal)(seed)) < rnfewk.wpckdb(61))
            {
                // The XOR runs only for seeds whose remainder by rnfewk.wpckdb(559) is below
                // rnfewk.wpckdb(75).
                if (seed % (ulong)rnfewk.wpckdb(559) < (ulong)rnfewk.wpckdb(75)) { seed = seed ^ (ulong)rnfewk.wpckdb(560); }
                var hex = (seed % (ulong)rnfewk.wpckdb(561)).ToString(rnfewj.wpckcy(44420));
                if (hex.ToArray().Concat(rnfewj.wpckcy(44424)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep13.Check(seed, licenseKey, context);
        }
    }
}

/*
 * Reduces the incoming seed with its own constants and, unless the length test ends the chain,
 * forwards the result to LicenseCheckStep04.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep03
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(517);
            if (((decimal)(seed)) < rnfewk.wpckdb(518))
            {
                if (seed % (ulong)rnfewk.wpckdb(116) < (ulong)rnfewk.wpckdb(13)) { seed = seed ^ (ulong)rnfewk.wpckdb(519); }
                var hex = (seed % (ulong)rnfewk.wpckdb(520)).ToString(rnfewj.wpckcy(44333));
                // Concat joins the characters of both strings, so this compares their combined
                // length with rnfewk.wpckdb(4).
                if (hex.ToArray().Concat(rnfewj.wpckcy(44347)).Count() < rnfewk.wpckdb(4))
                    return rnfewk.wpckdb(1) != 0;
            }
 
            return LicenseCheckStep04.Check(seed, licenseKey, context);
        }
    }
}

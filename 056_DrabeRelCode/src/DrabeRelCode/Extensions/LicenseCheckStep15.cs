/*
 * Runs the last stage of the chain: after the same reduce, XOR and length-test steps, a value that
 * does not return early goes with licenseKey to wcrlnq.stxrkv, whose result becomes the chain's
 * result.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep15
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3295);
            if ((decimal)value < wcrmye.sqfrgc(107))
            {
                if (value % (ulong)wcrmye.sqfrgc(2378) < (ulong)wcrmye.sqfrgc(2480))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3296);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3297);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 62748)), wcrmyh.sqfrgm("", 57998))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            // This is the only call in the chain that leaves the LicenseCheckStep classes, so
            // every result that is not an early return comes from here.
            return wcrlnq.stxrkv(value, licenseKey);
        }
    }
}

/*
 * Runs stage eleven with its own constants: the value is reduced and may be XORed, and it either
 * ends the chain through the length test or moves on to LicenseCheckStep12.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep11
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3283);
            if ((decimal)value < wcrmye.sqfrgc(195))
            {
                // The XOR condition tests a second remainder of the already reduced value, not of
                // the original input.
                if (value % (ulong)wcrmye.sqfrgc(2437) < (ulong)wcrmye.sqfrgc(82))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3284);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3285);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 63304)), wcrmyh.sqfrgm("", 57782))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep12.Check(value, licenseKey);
        }
    }
}

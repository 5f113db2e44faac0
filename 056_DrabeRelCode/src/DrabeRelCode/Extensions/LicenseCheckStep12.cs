/*
 * Stage twelve reduces the incoming value, may XOR it, and checks a formatted remainder's length;
 * if the check fails, the value and licenseKey are passed on to LicenseCheckStep13.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep12
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3286);
            if ((decimal)value < wcrmye.sqfrgc(236))
            {
                if (value % (ulong)wcrmye.sqfrgc(2277) < (ulong)wcrmye.sqfrgc(2317))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3287);
                }

                // The result of the modulus fits within the range of its divisor, which limits how
                // long the formatted number can be.
                ulong check = value % (ulong)wcrmye.sqfrgc(3288);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 61724)), wcrmyh.sqfrgm("", 61910))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep13.Check(value, licenseKey);
        }
    }
}

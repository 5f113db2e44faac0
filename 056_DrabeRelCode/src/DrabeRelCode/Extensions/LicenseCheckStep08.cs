/*
 * Stage eight keeps the shared pattern: it reduces the value, may XOR it, may return early after
 * the string-length test, and otherwise forwards the value and licenseKey unchanged to
 * LicenseCheckStep09.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep08
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3272);
            if ((decimal)value < wcrmye.sqfrgc(1412))
            {
                if (value % (ulong)wcrmye.sqfrgc(2097) < (ulong)wcrmye.sqfrgc(254))
                {
                    // The XOR is applied only inside the bound branch, so a value at or above the
                    // bound goes on without it.
                    value ^= (ulong)wcrmye.sqfrgc(3273);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3274);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 63491)), wcrmyh.sqfrgm("", 59078))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep09.Check(value, licenseKey);
        }
    }
}

/*
 * Handles stage fourteen, using its own modulus, bounds and mask in the same pattern, and either
 * returns a fixed result or passes the reduced value to the last stage, LicenseCheckStep15.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep14
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3292);
            if ((decimal)value < wcrmye.sqfrgc(49))
            {
                // The remainder is compared against a constant; if the constant is larger than the
                // divisor, this test always holds.
                if (value % (ulong)wcrmye.sqfrgc(41) < (ulong)wcrmye.sqfrgc(216))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3293);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3294);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 61369)), wcrmyh.sqfrgm("", 59687))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep15.Check(value, licenseKey);
        }
    }
}

/*
 * Handles stage nine, where the incoming value is reduced, conditionally XORed and tested through
 * a formatted remainder; a failed test passes the value on to LicenseCheckStep10.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep09
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3275);
            if ((decimal)value < wcrmye.sqfrgc(216))
            {
                if (value % (ulong)wcrmye.sqfrgc(212) < (ulong)wcrmye.sqfrgc(3276))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3277);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3278);
                // If check.ToString rejects the format string it returns, the FormatException
                // travels up to LicenseKeyGuard.Validate's catch.
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 59029)), wcrmyh.sqfrgm("", 61588))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep10.Check(value, licenseKey);
        }
    }
}

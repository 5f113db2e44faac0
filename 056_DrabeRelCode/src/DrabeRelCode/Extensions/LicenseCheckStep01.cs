/*
 * Runs one stage of a fifteen-stage chain over a ulong value: the value is reduced by a modulus,
 * may have bits toggled, may end the chain with a fixed result, and otherwise goes on to
 * LicenseCheckStep02.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep01
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            // A zero modulus here throws DivideByZeroException, which LicenseKeyGuard.Validate
            // catches; licenseKey is only passed along.
            value %= (ulong)wcrmye.sqfrgc(3252);
            if ((decimal)value < wcrmye.sqfrgc(215))
            {
                if (value % (ulong)wcrmye.sqfrgc(113) < (ulong)wcrmye.sqfrgc(211))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3253);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3254);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 59603)), wcrmyh.sqfrgm("", 59234))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep02.Check(value, licenseKey);
        }
    }
}

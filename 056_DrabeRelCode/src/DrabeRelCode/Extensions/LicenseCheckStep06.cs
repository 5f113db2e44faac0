/*
 * Runs stage six: the incoming value is taken modulo a constant, XORed when a remainder condition
 * holds, and tested for an early fixed return before being passed on to LicenseCheckStep07.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep06
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3266);
            if ((decimal)value < wcrmye.sqfrgc(99))
            {
                if (value % (ulong)wcrmye.sqfrgc(2272) < (ulong)wcrmye.sqfrgc(2657))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3267);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3268);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 59564)), wcrmyh.sqfrgm("", 63681))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            // If neither early-return condition holds, the reduced and possibly XORed value, not
            // the original, goes to the next stage.
            return LicenseCheckStep07.Check(value, licenseKey);
        }
    }
}

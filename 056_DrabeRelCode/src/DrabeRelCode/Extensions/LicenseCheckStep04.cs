/*
 * Handles stage four, using the same steps as the other stages with its own constants: the value
 * is reduced, maybe XORed, and then tested, and if the test fails the value is handed to
 * LicenseCheckStep05.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep04
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(244);
            // The bound check casts the value to decimal, so the comparison holds exactly for any
            // ulong value.
            if ((decimal)value < wcrmye.sqfrgc(74))
            {
                if (value % (ulong)wcrmye.sqfrgc(2383) < (ulong)wcrmye.sqfrgc(2283))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3261);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3262);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 62229)), wcrmyh.sqfrgm("", 63146))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep05.Check(value, licenseKey);
        }
    }
}

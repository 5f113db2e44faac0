/*
 * Performs stage thirteen, taking the value from stage twelve through the same reduce, XOR and
 * test steps, and either returns early or calls LicenseCheckStep14.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep13
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3289);
            if ((decimal)value < wcrmye.sqfrgc(173))
            {
                if (value % (ulong)wcrmye.sqfrgc(2489) < (ulong)wcrmye.sqfrgc(101))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3290);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3291);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 62199)), wcrmyh.sqfrgm("", 63140))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            // licenseKey has still not been read at this point; each stage forwards it without
            // change.
            return LicenseCheckStep14.Check(value, licenseKey);
        }
    }
}

/*
 * Performs stage seven of the chain, applying its own modulus, XOR mask and bounds to the value,
 * and either returns a fixed result or continues with LicenseCheckStep08.Check using the reduced
 * value.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep07
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3269);
            if ((decimal)value < wcrmye.sqfrgc(214))
            {
                if (value % (ulong)wcrmye.sqfrgc(211) < (ulong)wcrmye.sqfrgc(71))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3270);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3271);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 58924)), wcrmyh.sqfrgm("", 63317))) < wcrmye.sqfrgc(20))
                {
                    // The result is the comparison of wcrmye.sqfrgc(3) with zero, which is the
                    // same expression every stage uses for its early return.
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep08.Check(value, licenseKey);
        }
    }
}

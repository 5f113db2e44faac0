/*
 * Applies stage three to the value from stage two: a modulus, a conditional XOR and a length test
 * on a formatted remainder decide between a fixed early result and a call to
 * LicenseCheckStep04.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep03
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3258);
            if ((decimal)value < wcrmye.sqfrgc(2088))
            {
                if (value % (ulong)wcrmye.sqfrgc(2375) < (ulong)wcrmye.sqfrgc(50))
                {
                    // The XOR changes the value that later stages see, because the chain passes
                    // this value on rather than the input.
                    value ^= (ulong)wcrmye.sqfrgc(3259);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3260);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 60012)), wcrmyh.sqfrgm("", 57566))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep04.Check(value, licenseKey);
        }
    }
}

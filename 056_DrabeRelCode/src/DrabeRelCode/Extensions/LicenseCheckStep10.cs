/*
 * Applies stage ten: a modulus, a remainder-guarded XOR and a length test decide whether the chain
 * returns a fixed result here or carries the reduced value on to LicenseCheckStep11.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep10
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3279);
            // Values at or above this bound skip the XOR and the early return and go straight to
            // the next stage.
            if ((decimal)value < wcrmye.sqfrgc(309))
            {
                if (value % (ulong)wcrmye.sqfrgc(3280) < (ulong)wcrmye.sqfrgc(2284))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3281);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3282);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 57785)), wcrmyh.sqfrgm("", 57496))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep11.Check(value, licenseKey);
        }
    }
}

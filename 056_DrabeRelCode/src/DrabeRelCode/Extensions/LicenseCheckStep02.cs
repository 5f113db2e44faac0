/*
 * Performs the second stage of the chain: it reduces the value received from LicenseCheckStep01,
 * XORs it when a remainder test holds, and either returns early or forwards the reduced value to
 * LicenseCheckStep03.Check.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep02
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3255);
            if ((decimal)value < wcrmye.sqfrgc(1861))
            {
                if (value % (ulong)wcrmye.sqfrgc(2814) < (ulong)wcrmye.sqfrgc(2456))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3256);
                }

                ulong check = value % (ulong)wcrmye.sqfrgc(3257);
                // The early return happens only when the joined string has fewer characters than
                // the limit; otherwise control falls through.
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 63149)), wcrmyh.sqfrgm("", 63507))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep03.Check(value, licenseKey);
        }
    }
}

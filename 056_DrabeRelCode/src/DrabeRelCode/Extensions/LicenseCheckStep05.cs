/*
 * Stage five reduces the incoming value, may toggle its bits, and checks the character count of a
 * formatted remainder; if that count is below the limit the chain stops, and otherwise
 * LicenseCheckStep06.Check continues it.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStep05
    {
        internal static bool Check(ulong value, string licenseKey)
        {
            value %= (ulong)wcrmye.sqfrgc(3263);
            if ((decimal)value < wcrmye.sqfrgc(208))
            {
                if (value % (ulong)wcrmye.sqfrgc(2318) < (ulong)wcrmye.sqfrgc(2267))
                {
                    value ^= (ulong)wcrmye.sqfrgc(3264);
                }

                // The check value is only a remainder used for the length test; it is never passed
                // forward.
                ulong check = value % (ulong)wcrmye.sqfrgc(3265);
                if (System.Linq.Enumerable.Count(string.Concat(check.ToString(wcrmyh.sqfrgm("", 60225)), wcrmyh.sqfrgm("", 63592))) < wcrmye.sqfrgc(20))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }

            return LicenseCheckStep06.Check(value, licenseKey);
        }
    }
}

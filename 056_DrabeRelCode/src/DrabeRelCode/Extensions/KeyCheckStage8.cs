/*
 * Eighth link of the chain. Its modulo reduction, conditional mask and remainder-length test
 * either end the check with a fixed result or forward the value to KeyCheckStage9.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage8
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            // The modulo keeps the value below this stage's divisor before any threshold
            // comparison.
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3022)));
            if ((decimal)value < wcrmye.sqfrgc(232))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(16)))) < ((UInt64)wcrmye.sqfrgc(195)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3023));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3024))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 59947)), wcrmyh.sqfrgm("", 62553)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage9.Check(value, licenseKey);
        }
    }
}

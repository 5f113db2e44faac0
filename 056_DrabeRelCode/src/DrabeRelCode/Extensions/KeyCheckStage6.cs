/*
 * Sixth link of the chain. It reduces the value modulo a looked-up divisor, masks it under two
 * looked-up conditions and may return early. Otherwise KeyCheckStage7 receives the result.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage6
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3016)));
            if ((decimal)value < wcrmye.sqfrgc(74))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(2377)))) < ((UInt64)wcrmye.sqfrgc(951)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3017));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3018))));
                // A count below the bound stops the chain here with the constant result; otherwise
                // the current value moves on.
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 60695)), wcrmyh.sqfrgm("", 60151)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage7.Check(value, licenseKey);
        }
    }
}

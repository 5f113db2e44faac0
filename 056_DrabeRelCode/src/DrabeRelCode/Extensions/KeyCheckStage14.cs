/*
 * Fourteenth link of the chain. It reduces the value modulo a looked-up divisor and may mask it. A
 * short formatted remainder returns a constant result; otherwise KeyCheckStage15 decides.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage14
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3042)));
            if ((decimal)value < wcrmye.sqfrgc(135))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(43)))) < ((UInt64)wcrmye.sqfrgc(55)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3043));
                }
                // The remainder is formatted and joined with a suffix only so its character count
                // can be compared with a looked-up bound.
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3044))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 60156)), wcrmyh.sqfrgm("", 60936)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage15.Check(value, licenseKey);
        }
    }
}

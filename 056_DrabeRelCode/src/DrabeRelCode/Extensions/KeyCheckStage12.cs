/*
 * Twelfth link of the chain. It takes the value modulo a looked-up divisor, masks it under two
 * looked-up conditions and returns early on a short formatted remainder. Otherwise it forwards the
 * value and key to KeyCheckStage13.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage12
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            // Each stage feeds the next a value already reduced by its own divisor, so the value
            // only gets smaller or is changed by a mask.
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3035)));
            if ((decimal)value < wcrmye.sqfrgc(187))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(2520)))) < ((UInt64)wcrmye.sqfrgc(195)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3036));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3037))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 60331)), wcrmyh.sqfrgm("", 58182)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage13.Check(value, licenseKey);
        }
    }
}

/*
 * Eleventh link of the chain. It reduces the value modulo a looked-up divisor, then may mask it
 * and take a length test that either returns a constant result or lets the value go on to
 * KeyCheckStage12.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage11
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3031)));
            if ((decimal)value < wcrmye.sqfrgc(200))
            {
                // The XOR mask applies only when the value's remainder by this divisor falls below
                // the looked-up limit. It changes what later stages see, not the early return.
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(3032)))) < ((UInt64)wcrmye.sqfrgc(234)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3033));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3034))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 59076)), wcrmyh.sqfrgm("", 63197)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage12.Check(value, licenseKey);
        }
    }
}

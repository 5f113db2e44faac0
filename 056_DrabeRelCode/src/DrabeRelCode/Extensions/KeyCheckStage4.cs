/*
 * Fourth link of the chain. It reduces the value by a looked-up modulus, optionally masks it, and
 * either stops on a short formatted remainder or continues to KeyCheckStage5.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage4
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3010)));
            if ((decimal)value < wcrmye.sqfrgc(274))
            {
                // The XOR mask applies only when the value's remainder by this divisor falls below
                // the looked-up limit. Otherwise the reduced value passes on as is.
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(2915)))) < ((UInt64)wcrmye.sqfrgc(216)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3011));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3012))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 62813)), wcrmyh.sqfrgm("", 60577)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage5.Check(value, licenseKey);
        }
    }
}

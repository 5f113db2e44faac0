/*
 * Tenth link of the chain, with the same shape as every stage. The value is cut down modulo a
 * looked-up divisor, and under a threshold it is optionally XOR-masked and measured by the length
 * of its formatted remainder before KeyCheckStage11 is called.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage10
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3028)));
            // The threshold test is done in decimal, so the looked-up bound is compared without
            // being cast to UInt64.
            if ((decimal)value < wcrmye.sqfrgc(39))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(120)))) < ((UInt64)wcrmye.sqfrgc(1827)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3029));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3030))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 58767)), wcrmyh.sqfrgm("", 61930)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage11.Check(value, licenseKey);
        }
    }
}

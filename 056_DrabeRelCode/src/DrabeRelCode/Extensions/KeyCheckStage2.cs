/*
 * Second link of the chain, reached from KeyCheckStage1. It applies its own divisor, threshold and
 * mask to the incoming value, then either returns early or calls KeyCheckStage3.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage2
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3004)));
            if ((decimal)value < wcrmye.sqfrgc(51))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(304)))) < ((UInt64)wcrmye.sqfrgc(9)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3005));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3006))));
                // The early result comes from a fixed looked-up test and does not depend on the
                // license key.
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 58265)), wcrmyh.sqfrgm("", 61881)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage3.Check(value, licenseKey);
        }
    }
}

/*
 * Seventh link of the chain. It takes the incoming value modulo its own divisor, optionally masks
 * it, and tests the formatted remainder's length before calling KeyCheckStage8.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage7
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3019)));
            if ((decimal)value < wcrmye.sqfrgc(105))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(179)))) < ((UInt64)wcrmye.sqfrgc(119)))
                {
                    // The mask changes the value that later stages receive, but not this stage's
                    // early-return decision.
                    value ^= ((UInt64)wcrmye.sqfrgc(3020));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3021))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 59147)), wcrmyh.sqfrgm("", 60425)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage8.Check(value, licenseKey);
        }
    }
}

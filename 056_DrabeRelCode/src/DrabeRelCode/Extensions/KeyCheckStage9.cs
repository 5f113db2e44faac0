/*
 * Ninth link of the chain. It reduces the value by a looked-up divisor, may XOR-mask it below a
 * threshold, and returns early on a short formatted remainder. Otherwise it passes control to
 * KeyCheckStage10.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage9
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3025)));
            if ((decimal)value < wcrmye.sqfrgc(2456))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(254)))) < ((UInt64)wcrmye.sqfrgc(2732)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3026));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3027))));
                // Only the length of the concatenation is used; the text itself is discarded after
                // counting.
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 57357)), wcrmyh.sqfrgm("", 61111)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage10.Check(value, licenseKey);
        }
    }
}

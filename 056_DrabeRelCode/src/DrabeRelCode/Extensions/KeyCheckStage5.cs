/*
 * Fifth link of the chain. It follows the common stage pattern of modulo reduction, conditional
 * XOR mask and remainder-length check. When the early return is not taken, it passes the value and
 * key to KeyCheckStage6.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage5
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3013)));
            // Values at or above the threshold skip the mask and length test entirely and go
            // straight to the next stage.
            if ((decimal)value < wcrmye.sqfrgc(975))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(119)))) < ((UInt64)wcrmye.sqfrgc(233)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3014));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3015))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 59405)), wcrmyh.sqfrgm("", 57852)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage6.Check(value, licenseKey);
        }
    }
}

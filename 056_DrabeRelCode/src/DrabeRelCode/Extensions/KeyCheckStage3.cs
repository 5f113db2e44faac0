/*
 * Third link of the chain. It narrows the value modulo a looked-up divisor and may XOR-mask it
 * below a threshold. A remainder-length test then picks an early return or a call to
 * KeyCheckStage4.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage3
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            // The divisor is cast through Int64 before UInt64, so its looked-up value is converted
            // twice.
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3007)));
            if ((decimal)value < wcrmye.sqfrgc(44))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(103)))) < ((UInt64)wcrmye.sqfrgc(2338)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3008));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3009))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 60377)), wcrmyh.sqfrgm("", 63449)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage4.Check(value, licenseKey);
        }
    }
}

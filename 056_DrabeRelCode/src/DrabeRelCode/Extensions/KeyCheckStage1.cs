/*
 * Runs one link of the staged key check that LicenseGate.Verify starts at KeyCheckStage1. The
 * value is reduced modulo a looked-up divisor. Below a threshold it may be XOR-masked, and the
 * length of its formatted remainder can end the chain early.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage1
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3001)));
            if ((decimal)value < wcrmye.sqfrgc(76))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(75)))) < ((UInt64)wcrmye.sqfrgc(31)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3002));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3003))));
                // Only the character count of the formatted remainder plus suffix matters here.
                // Under the bound the chain stops; otherwise the possibly masked value passes on
                // to KeyCheckStage2.
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 58262)), wcrmyh.sqfrgm("", 62096)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage2.Check(value, licenseKey);
        }
    }
}

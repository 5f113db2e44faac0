/*
 * Last numbered link of the chain. After the usual modulo reduction, optional mask and
 * remainder-length test, it hands the value and key to wcrlky.coypqw and returns that result
 * unchanged.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage15
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3045)));
            if ((decimal)value < wcrmye.sqfrgc(260))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(193)))) < ((UInt64)wcrmye.sqfrgc(2505)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3046));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3047))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 61593)), wcrmyh.sqfrgm("", 60066)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            // The license key is never read by any numbered stage. It is only carried along to
            // this final call.
            return wcrlky.coypqw(value, licenseKey);
        }
    }
}

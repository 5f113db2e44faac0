/*
 * Thirteenth link of the chain, following the shared stage pattern. It uses a modulo reduction, an
 * optional XOR mask, and a remainder-length test that may return early before KeyCheckStage14
 * runs.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class KeyCheckStage13
    {
        internal static bool Check(UInt64 value, string licenseKey)
        {
            // A zero divisor throws DivideByZeroException, and the whole chain's exceptions are
            // caught in LicenseGate.Verify.
            value = value % (UInt64)((Int64)(wcrmye.sqfrgc(3038)));
            if ((decimal)value < wcrmye.sqfrgc(1191))
            {
                if (value % ((UInt64)((Int64)(wcrmye.sqfrgc(3039)))) < ((UInt64)wcrmye.sqfrgc(96)))
                {
                    value ^= ((UInt64)wcrmye.sqfrgc(3040));
                }
                UInt64 remainder = value % ((UInt64)((Int64)(wcrmye.sqfrgc(3041))));
                if (string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 57610)), wcrmyh.sqfrgm("", 62828)).ToArray().Count() < wcrmye.sqfrgc(20))
                    return wcrmye.sqfrgc(3) != 0;
            }
            return KeyCheckStage14.Check(value, licenseKey);
        }
    }
}

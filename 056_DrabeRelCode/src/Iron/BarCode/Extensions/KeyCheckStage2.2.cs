/*
 * Second link of the chain: applies its own modulus, bound, XOR mask and format strings to the
 * value from KeyCheckStage1, either returning with a message when the hash text is short or
 * handing the value to KeyCheckStage3.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage2
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(108);
            if (value < (ulong)rnfewk.wpckdb(109))
            {
                if (value % (ulong)rnfewk.wpckdb(110) < (ulong)rnfewk.wpckdb(64))
                {
                    value ^= (ulong)rnfewk.wpckdb(111);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(112)).ToString(rnfewj.wpckcy(43575)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43579)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(43547), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            // Every early return sets message; this path leaves it to the later stages.
            return KeyCheckStage3.Run(value, licenseKey, context, out message);
        }
    }
}

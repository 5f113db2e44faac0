/*
 * Last link of the chain: applies one more modulus, bound test, XOR and hash, and when it does not
 * return early, hands the value, key, context and message slot to rnfehd.ruleuw, whose result
 * becomes the chain's result.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage8
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(136);
            if (value < (ulong)rnfewk.wpckdb(137))
            {
                if (value % (ulong)rnfewk.wpckdb(138) < (ulong)rnfewk.wpckdb(53))
                {
                    value ^= (ulong)rnfewk.wpckdb(139);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(140)).ToString(rnfewj.wpckcy(42284)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(42266)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(42339), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            // Unlike the other stages, this call leaves the KeyCheckStage classes.
            return rnfehd.ruleuw(value, licenseKey, context, out message);
        }
    }
}

/*
 * Reduces the seed from RetailLicensing.IsValid modulo a table constant, may XOR it, then hashes
 * the formatted remainder; a short enough hash text ends the chain with a formatted message,
 * otherwise the value moves on to KeyCheckStage2.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage1
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(104);
            if (value < (ulong)rnfewk.wpckdb(105))
            {
                if (value % (ulong)rnfewk.wpckdb(106) < (ulong)rnfewk.wpckdb(3))
                {
                    value ^= (ulong)rnfewk.wpckdb(107);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(70)).ToString(rnfewj.wpckcy(44028)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43968)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(43985), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            // The reduced, possibly XORed value is forwarded, so the next stage starts from this
            // stage's result.
            return KeyCheckStage2.Run(value, licenseKey, context, out message);
        }
    }
}

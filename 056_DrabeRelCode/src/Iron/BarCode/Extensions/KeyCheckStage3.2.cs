/*
 * Third link: reduces the value from KeyCheckStage2 with a new modulus, may XOR it under a
 * remainder test, hashes the formatted remainder and either stops with a message or calls
 * KeyCheckStage4 with the reduced value.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage3
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(113);
            if (value < (ulong)rnfewk.wpckdb(114))
            {
                // The XOR runs only for values whose remainder falls under the second table
                // constant.
                if (value % (ulong)rnfewk.wpckdb(7) < (ulong)rnfewk.wpckdb(57))
                {
                    value ^= (ulong)rnfewk.wpckdb(115);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(116)).ToString(rnfewj.wpckcy(43624)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43639)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(43640), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return KeyCheckStage4.Run(value, licenseKey, context, out message);
        }
    }
}

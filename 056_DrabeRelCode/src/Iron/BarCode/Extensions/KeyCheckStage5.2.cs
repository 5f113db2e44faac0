/*
 * Fifth link: takes the value from KeyCheckStage4 through its own modulus, bound and XOR mask,
 * returns early with a message when the hash text is short enough, and otherwise passes the value
 * to KeyCheckStage6.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage5
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(122);
            // Values at or above this bound skip all the work and go straight to the next stage.
            if (value < (ulong)rnfewk.wpckdb(123))
            {
                if (value % (ulong)rnfewk.wpckdb(124) < (ulong)rnfewk.wpckdb(19))
                {
                    value ^= (ulong)rnfewk.wpckdb(125);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(126)).ToString(rnfewj.wpckcy(43651)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43664)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(43679), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return KeyCheckStage6.Run(value, licenseKey, context, out message);
        }
    }
}

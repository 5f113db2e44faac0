/*
 * Sixth link: reduces, tests and possibly XORs the value from KeyCheckStage5, hashes its formatted
 * remainder and either ends with a message built from the value or forwards it to KeyCheckStage7.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage6
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(127);
            if (value < (ulong)rnfewk.wpckdb(128))
            {
                if (value % (ulong)rnfewk.wpckdb(129) < (ulong)rnfewk.wpckdb(57))
                {
                    value ^= (ulong)rnfewk.wpckdb(130);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(131)).ToString(rnfewj.wpckcy(43767)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43716)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    // The message embeds the current, already reduced value.
                    message = string.Format(rnfewj.wpckcy(43731), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return KeyCheckStage7.Run(value, licenseKey, context, out message);
        }
    }
}

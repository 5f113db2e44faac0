/*
 * Seventh link: the same modulus, bound, XOR and hash sequence with its own constants, ending
 * either in a message and early return or a call to KeyCheckStage8 with the value as it now
 * stands.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage7
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(132);
            // The upper bound reuses the table constant that KeyCheckStage3 uses.
            if (value < (ulong)rnfewk.wpckdb(114))
            {
                if (value % (ulong)rnfewk.wpckdb(133) < (ulong)rnfewk.wpckdb(67))
                {
                    value ^= (ulong)rnfewk.wpckdb(134);
                }

                int hash = (value % (ulong)rnfewk.wpckdb(135)).ToString(rnfewj.wpckcy(42580)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(42628)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(42741), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return KeyCheckStage8.Run(value, licenseKey, context, out message);
        }
    }
}

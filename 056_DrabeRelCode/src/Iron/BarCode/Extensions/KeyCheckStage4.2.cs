/*
 * Fourth link, with the same shape as the earlier stages: modulus, bound test, conditional XOR, a
 * hash of the formatted remainder, then either a message and early return or a call to
 * KeyCheckStage5.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage4
    {
        internal static bool Run(ulong value, string licenseKey, rnfefz context, out string message)
        {
            value %= (ulong)rnfewk.wpckdb(117);
            if (value < (ulong)rnfewk.wpckdb(118))
            {
                if (value % (ulong)rnfewk.wpckdb(119) < (ulong)rnfewk.wpckdb(64))
                {
                    value ^= (ulong)rnfewk.wpckdb(120);
                }

                // The hash is taken of text, so the format string fetched from the table decides
                // which remainder digits are hashed.
                int hash = (value % (ulong)rnfewk.wpckdb(121)).ToString(rnfewj.wpckcy(43599)).GetHashCode();

                if ((hash.ToString() + rnfewj.wpckcy(43612)).ToArray().Count() < rnfewk.wpckdb(4))
                {
                    message = string.Format(rnfewj.wpckcy(43691), value);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));

                    return rnfewk.wpckdb(1) != 0;
                }
            }

            return KeyCheckStage5.Run(value, licenseKey, context, out message);
        }
    }
}

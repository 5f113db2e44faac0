/*
 * Applies one stage of modular reduction to value. At or above a threshold, or when the length
 * test on its hashed text passes, it hands off to upnpmw.oljlxe; otherwise it formats value into
 * message and returns.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmv
    {
        internal static bool plwlbd(ulong value, string text, string context, Assembly assembly, out string message)
        {
            value = value % (ulong)upnrho.qvqupb(3117);

            if (value >= (ulong)upnrho.qvqupb(3118))
            {
                return upnpmw.oljlxe(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(3119) < (ulong)upnrho.qvqupb(9))
            {
                // The XOR applies only when a secondary remainder falls below a looked-up bound.
                value = value ^ (ulong)upnrho.qvqupb(3120);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(3121);
            // The hash is taken from the formatted string, not the number, so the format string
            // changes the outcome.
            int hash = reduced.ToString(upnrhr.qvqupl("", 60354)).GetHashCode();

            if ((hash.ToString() + upnrhr.qvqupl("", 58975)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpmw.oljlxe(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 62005), value);
            // Every path either sets message here or receives it from oljlxe's out parameter.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

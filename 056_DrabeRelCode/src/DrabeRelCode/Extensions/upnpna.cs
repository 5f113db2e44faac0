/*
 * Applies one reduction step and forwards value to upnpnb.uatltx when it meets a threshold, or
 * when the length of its hashed text is large enough. Otherwise it formats value into message and
 * returns.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpna
    {
        internal static bool hdjpdz(ulong value, string text, string context, Assembly assembly, out string message)
        {
            value = value % (ulong)upnrho.qvqupb(3137);

            if (value >= (ulong)upnrho.qvqupb(3138))
            {
                return upnpnb.uatltx(value, text, context, assembly, out message);
            }

            // The XOR alters value only when its remainder by a second amount is below a looked-up
            // bound.
            if (value % (ulong)upnrho.qvqupb(3139) < (ulong)upnrho.qvqupb(48))
            {
                value = value ^ (ulong)upnrho.qvqupb(3140);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(204);
            // Hashing the formatted text means the format string affects which branch is taken.
            int hash = reduced.ToString(upnrhr.qvqupl("", 58533)).GetHashCode();

            if ((hash.ToString() + upnrhr.qvqupl("", 62300)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpnb.uatltx(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 61784), value);
            // On forwarding paths, message comes from uatltx's out parameter instead.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

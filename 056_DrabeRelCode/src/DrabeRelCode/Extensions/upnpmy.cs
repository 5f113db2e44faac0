/*
 * Performs one reduction step on value and forwards to upnpmz.lmvafx either when value reaches a
 * bound or when the length of its hashed text passes a threshold. Otherwise it stops here and
 * writes a formatted message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmy
    {
        internal static bool yulxvc(ulong value, string text, string context, Assembly assembly, out string message)
        {
            value = value % (ulong)upnrho.qvqupb(3129);

            if (value >= (ulong)upnrho.qvqupb(3130))
            {
                return upnpmz.lmvafx(value, text, context, assembly, out message);
            }

            // The XOR runs only when value modulo a second amount falls below a looked-up limit.
            if (value % (ulong)upnrho.qvqupb(3131) < (ulong)upnrho.qvqupb(10))
            {
                value = value ^ (ulong)upnrho.qvqupb(3132);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(225);
            // The reduced number is formatted before GetHashCode, so the hash comes from that
            // text.
            int hash = reduced.ToString(upnrhr.qvqupl("", 58903)).GetHashCode();

            if ((hash.ToString() + upnrhr.qvqupl("", 62309)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpmz.lmvafx(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 61076), value);
            // message is assigned on this path before returning, as the out parameter requires.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

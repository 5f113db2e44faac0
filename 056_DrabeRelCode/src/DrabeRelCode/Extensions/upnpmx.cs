/*
 * Reduces value modulo a looked-up amount and routes it to upnpmy.yulxvc when the remainder
 * reaches a threshold. Otherwise it may XOR the value, reduces it again and tests the length of
 * the hashed text to choose between forwarding and finishing with a message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmx
    {
        internal static bool checrc(ulong value, string text, string context, Assembly assembly, out string message)
        {
            // Reassigning value affects only this call, because ulong is passed by value.
            value = value % (ulong)upnrho.qvqupb(3125);

            if (value >= (ulong)upnrho.qvqupb(3126))
            {
                return upnpmy.yulxvc(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(3127) < (ulong)upnrho.qvqupb(73))
            {
                value = value ^ (ulong)upnrho.qvqupb(3128);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(228);
            int hash = reduced.ToString(upnrhr.qvqupl("", 57533)).GetHashCode();

            // Counting the chars of the hash digits plus the suffix measures the length of that
            // string.
            if ((hash.ToString() + upnrhr.qvqupl("", 59173)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpmy.yulxvc(value, text, context, assembly, out message);
            }

            // string.Format inserts value, after any XOR, into the looked-up format text.
            message = string.Format(upnrhr.qvqupl("", 57943), value);
            return upnrho.qvqupb(3) != 0;
        }
    }
}

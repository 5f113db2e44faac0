/*
 * Reduces value by a looked-up modulus and forwards to upnpmu.kyunyz once it reaches a threshold.
 * Otherwise it may XOR the value, reduces it again and hashes its formatted text to choose between
 * forwarding and ending here with a formatted message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmt
    {
        internal static bool auyuok(ulong value, string text, string context, Assembly assembly, out string message)
        {
            // value is a copy, so the reductions and the XOR here never change the caller's
            // variable.
            value = value % (ulong)upnrho.qvqupb(3107);

            if (value >= (ulong)upnrho.qvqupb(3108))
            {
                return upnpmu.kyunyz(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(3109) < (ulong)upnrho.qvqupb(73))
            {
                value = value ^ (ulong)upnrho.qvqupb(3110);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(3111);
            int hash = reduced.ToString(upnrhr.qvqupl("", 62985)).GetHashCode();

            // ToArray().Count() is just the length of the hash digits plus the looked-up suffix.
            if ((hash.ToString() + upnrhr.qvqupl("", 62531)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpmu.kyunyz(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 59367), value);
            // This result comes only from the lookup, not from value.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

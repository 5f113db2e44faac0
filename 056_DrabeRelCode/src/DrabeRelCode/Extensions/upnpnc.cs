/*
 * Reduces value by a looked-up modulus and passes it to upnpnd.bqrwjc when it reaches a bound.
 * Below the bound, it may XOR the value, reduces it again and runs a length test on the hashed
 * text to choose between forwarding and returning a formatted message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpnc
    {
        internal static bool jsdoyk(ulong value, string text, string context, Assembly assembly, out string message)
        {
            // value is a local copy, so these changes do not reach the caller.
            value = value % (ulong)upnrho.qvqupb(3145);

            if (value >= (ulong)upnrho.qvqupb(3146))
            {
                return upnpnd.bqrwjc(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(278) < (ulong)upnrho.qvqupb(9))
            {
                value = value ^ (ulong)upnrho.qvqupb(3147);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(3148);
            int hash = reduced.ToString(upnrhr.qvqupl("", 61108)).GetHashCode();

            // The length checked is that of the hash digits plus the suffix, including any minus
            // sign.
            if ((hash.ToString() + upnrhr.qvqupl("", 59515)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpnd.bqrwjc(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 60146), value);
            // This return depends on the lookup alone, not on value.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

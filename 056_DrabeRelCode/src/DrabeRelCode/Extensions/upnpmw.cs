/*
 * Reduces value by a looked-up modulus and passes it to upnpmx.checrc when it reaches a bound.
 * Below that bound, a conditional XOR, a second reduction and a length test on the hashed text
 * decide between forwarding and returning a formatted message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmw
    {
        internal static bool oljlxe(ulong value, string text, string context, Assembly assembly, out string message)
        {
            value = value % (ulong)upnrho.qvqupb(3122);

            if (value >= (ulong)upnrho.qvqupb(3123))
            {
                return upnpmx.checrc(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(2972) < (ulong)upnrho.qvqupb(48))
            {
                value = value ^ (ulong)upnrho.qvqupb(3124);
            }

            // The second reduction works on the value after any XOR from the step above.
            ulong reduced = value % (ulong)upnrho.qvqupb(158);
            int hash = reduced.ToString(upnrhr.qvqupl("", 57923)).GetHashCode();

            // The comparison checks the character count of the hash digits and suffix, so a
            // negative hash adds a minus sign to that count.
            if ((hash.ToString() + upnrhr.qvqupl("", 62288)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpmx.checrc(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 58675), value);
            // The returned flag depends on the lookup alone.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

/*
 * Reduces value by a looked-up modulus and sends it to upnpna.hdjpdz when it reaches a threshold.
 * Otherwise a conditional XOR, another reduction and a length test on the hashed formatted value
 * decide whether to forward or to return with a message.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpmz
    {
        internal static bool lmvafx(ulong value, string text, string context, Assembly assembly, out string message)
        {
            // The modulus keeps value below the looked-up amount before the threshold test.
            value = value % (ulong)upnrho.qvqupb(3133);

            if (value >= (ulong)upnrho.qvqupb(3134))
            {
                return upnpna.hdjpdz(value, text, context, assembly, out message);
            }

            if (value % (ulong)upnrho.qvqupb(3135) < (ulong)upnrho.qvqupb(73))
            {
                value = value ^ (ulong)upnrho.qvqupb(3136);
            }

            ulong reduced = value % (ulong)upnrho.qvqupb(2825);
            int hash = reduced.ToString(upnrhr.qvqupl("", 59049)).GetHashCode();

            // ToArray().Count() equals the length of the hash digits and the suffix combined.
            if ((hash.ToString() + upnrhr.qvqupl("", 61055)).ToArray().Count() >= upnrho.qvqupb(20))
            {
                return upnpna.hdjpdz(value, text, context, assembly, out message);
            }

            message = string.Format(upnrhr.qvqupl("", 58239), value);
            // Only the lookup decides the value returned here.
            return upnrho.qvqupb(3) != 0;
        }
    }
}

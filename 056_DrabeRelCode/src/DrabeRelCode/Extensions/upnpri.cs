using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnpri
    {
        internal static bool swfdbj(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3555);
            if ((decimal)seed < upnrho.qvqupb(219))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2874);
                if (selector < (ulong)upnrho.qvqupb(253))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3556);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3557);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 58195)) + "0")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprj.dlurkv(seed, licenseKey);
        }
    }
}

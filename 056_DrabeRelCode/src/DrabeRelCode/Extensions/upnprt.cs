using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprt
    {
        internal static bool qwxdcb(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3590);
            if ((decimal)seed < upnrho.qvqupb(237))
            {
                var selector = seed % (ulong)upnrho.qvqupb(104);
                if (selector < (ulong)upnrho.qvqupb(2649))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3591);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3592);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 57545)) + "2")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpru.njwqck(seed, licenseKey);
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprk
    {
        internal static bool ismyyx(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3561);
            if ((decimal)seed < upnrho.qvqupb(208))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2654);
                if (selector < (ulong)upnrho.qvqupb(238))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3562);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3563);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 57632)) + "7")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprl.wecary(seed, licenseKey);
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnpre
    {
        internal static bool fvmvmx(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3542);
            if ((decimal)seed < upnrho.qvqupb(141))
            {
                var selector = seed % (ulong)upnrho.qvqupb(3543);
                if (selector < (ulong)upnrho.qvqupb(173))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3544);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3545);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 59521)) + "0")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprf.ifokcw(seed, licenseKey);
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprs
    {
        internal static bool nvaadd(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3587);
            if ((decimal)seed < upnrho.qvqupb(1567))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2621);
                if (selector < (ulong)upnrho.qvqupb(93))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3588);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3589);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 63126)) + "4")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprt.qwxdcb(seed, licenseKey);
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprn
    {
        internal static bool qmfkkj(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3570);
            if ((decimal)seed < upnrho.qvqupb(132))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2641);
                if (selector < (ulong)upnrho.qvqupb(205))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3571);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3572);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 59729)) + "}")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpro.dqqqcz(seed, licenseKey);
        }
    }
}

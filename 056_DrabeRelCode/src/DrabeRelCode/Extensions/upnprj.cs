using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprj
    {
        internal static bool dlurkv(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3558);
            if ((decimal)seed < upnrho.qvqupb(186))
            {
                var selector = seed % (ulong)upnrho.qvqupb(204);
                if (selector < (ulong)upnrho.qvqupb(40))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3559);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3560);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 61785)) + "7")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprk.ismyyx(seed, licenseKey);
        }
    }
}

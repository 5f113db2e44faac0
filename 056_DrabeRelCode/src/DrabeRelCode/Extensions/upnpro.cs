using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnpro
    {
        internal static bool dqqqcz(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3573);
            if ((decimal)seed < upnrho.qvqupb(204))
            {
                var selector = seed % (ulong)upnrho.qvqupb(3574);
                if (selector < (ulong)upnrho.qvqupb(171))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3575);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3576);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 60116)) + "}")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprp.ujbrcv(seed, licenseKey);
        }
    }
}

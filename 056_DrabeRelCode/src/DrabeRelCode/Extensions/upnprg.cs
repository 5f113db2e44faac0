using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprg
    {
        internal static bool fouciz(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3549);
            if ((decimal)seed < upnrho.qvqupb(225))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2621);
                if (selector < (ulong)upnrho.qvqupb(4))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3550);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3551);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 61865)) + "-")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprh.hxdxju(seed, licenseKey);
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprf
    {
        internal static bool ifokcw(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3546);
            if ((decimal)seed < upnrho.qvqupb(232))
            {
                var selector = seed % (ulong)upnrho.qvqupb(41);
                if (selector < (ulong)upnrho.qvqupb(56))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3547);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3548);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 61495)) + "")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprg.fouciz(seed, licenseKey);
        }
    }
}

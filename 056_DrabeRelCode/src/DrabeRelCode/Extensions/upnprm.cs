using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprm
    {
        internal static bool syqryp(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3567);
            if ((decimal)seed < upnrho.qvqupb(93))
            {
                var selector = seed % (ulong)upnrho.qvqupb(44);
                if (selector < (ulong)upnrho.qvqupb(162))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3568);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3569);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 59639)) + "7")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprn.qmfkkj(seed, licenseKey);
        }
    }
}

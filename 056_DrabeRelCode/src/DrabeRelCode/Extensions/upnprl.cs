using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprl
    {
        internal static bool wecary(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3564);
            if ((decimal)seed < upnrho.qvqupb(108))
            {
                var selector = seed % (ulong)upnrho.qvqupb(83);
                if (selector < (ulong)upnrho.qvqupb(2877))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3565);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3566);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 57631)) + "8")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprm.syqryp(seed, licenseKey);
        }
    }
}

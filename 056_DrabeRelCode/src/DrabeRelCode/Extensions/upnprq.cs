using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprq
    {
        internal static bool nlnivu(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3581);
            if ((decimal)seed < upnrho.qvqupb(45))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2615);
                if (selector < (ulong)upnrho.qvqupb(138))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3582);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3583);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 62272)) + "-")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprr.psnyrw(seed, licenseKey);
        }
    }
}

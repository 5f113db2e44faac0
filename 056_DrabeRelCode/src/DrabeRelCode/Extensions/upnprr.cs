using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprr
    {
        internal static bool psnyrw(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3584);
            if ((decimal)seed < upnrho.qvqupb(132))
            {
                var selector = seed % (ulong)upnrho.qvqupb(287);
                if (selector < (ulong)upnrho.qvqupb(55))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3585);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3586);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 57680)) + "2")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprs.nvaadd(seed, licenseKey);
        }
    }
}

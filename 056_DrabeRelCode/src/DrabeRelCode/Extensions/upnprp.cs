using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprp
    {
        internal static bool ujbrcv(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3577);
            if ((decimal)seed < upnrho.qvqupb(203))
            {
                var selector = seed % (ulong)upnrho.qvqupb(3321);
                if (selector < (ulong)upnrho.qvqupb(3578))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3579);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3580);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 61000)) + "1")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprq.nlnivu(seed, licenseKey);
        }
    }
}

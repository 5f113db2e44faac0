using System;
using System.Security.Cryptography;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class upnprh
    {
        internal static bool hxdxju(ulong seed, string licenseKey)
        {
            seed = seed % (ulong)upnrho.qvqupb(3552);
            if ((decimal)seed < upnrho.qvqupb(132))
            {
                var selector = seed % (ulong)upnrho.qvqupb(2723);
                if (selector < (ulong)upnrho.qvqupb(31))
                {
                    seed = seed ^ (ulong)upnrho.qvqupb(3553);
                }
                var remainder = seed % (ulong)upnrho.qvqupb(3554);
                if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 63198)) + "}")) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpri.swfdbj(seed, licenseKey);
        }
    }
}

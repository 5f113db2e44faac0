using System;
using System.Reflection;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal static class upnprc
    {
        internal static bool kfhmfn;

        internal static bool dgnhuh(ulong seed, string productName, string licenseKey, Assembly assembly, out string message)
        {
            seed = (ulong)((long)seed + DateTime.Now.Millisecond);
            string[] parts = new string[upnrho.qvqupb(29)];
            parts[upnrho.qvqupb(3)] = seed.ToString();
            parts[upnrho.qvqupb(2)] = upnrhr.qvqupl("", 62094);
            parts[upnrho.qvqupb(9)] = productName;
            parts[upnrho.qvqupb(20)] = licenseKey;
            parts[upnrho.qvqupb(10)] = upnrhr.qvqupl("", 58903);
            string t = string.Concat(parts);
            if (kfhmfn == false)
            {
                kfhmfn = t == seed.ToString("15");
            }
            if (kfhmfn == true)
            {
                message = licenseKey + " is Illegal";
                return upnrho.qvqupb(2) != 0;
            }
            return upnpsd.bqbpzg(productName, licenseKey, assembly, out message);
        }
    }
}

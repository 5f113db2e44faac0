using System;
using System.Diagnostics;
using System.Linq;
using System.Web;
namespace DrabeRelCode.Extensions
{
    internal static class upnpru
    {
        internal static bool njwqck(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3593);
            if ((decimal)seed < new decimal(upnrho.qvqupb(162)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(2967) < (ulong)upnrho.qvqupb(1567))
                {
                    seed ^= (ulong)upnrho.qvqupb(3594);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3595);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 58730)) + upnrhr.qvqupl("", 60478))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprv.ryemyr(seed, text);
        }
    }
    internal static class upnprv
    {
        internal static bool ryemyr(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3596);
            if ((decimal)seed < new decimal(upnrho.qvqupb(186)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(3597) < (ulong)upnrho.qvqupb(162))
                {
                    seed ^= (ulong)upnrho.qvqupb(3598);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3599);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 62314)) + upnrhr.qvqupl("", 59012))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprw.vrfpnq(seed, text);
        }
    }
    internal static class upnprw
    {
        internal static bool vrfpnq(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3600);
            if ((decimal)seed < new decimal(upnrho.qvqupb(181)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(23) < (ulong)upnrho.qvqupb(2568))
                {
                    seed ^= (ulong)upnrho.qvqupb(3601);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3602);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 60258)) + upnrhr.qvqupl("", 61181))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprx.hayamn(seed, text);
        }
    }
    internal static class upnprx
    {
        internal static bool hayamn(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3603);
            if ((decimal)seed < new decimal(upnrho.qvqupb(83)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(19) < (ulong)upnrho.qvqupb(307))
                {
                    seed ^= (ulong)upnrho.qvqupb(3604);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3605);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 62994)) + upnrhr.qvqupl("", 62360))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpry.klhkbh(seed, text);
        }
    }
    internal static class upnpry
    {
        internal static bool klhkbh(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3606);
            if ((decimal)seed < new decimal(upnrho.qvqupb(1567)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(2729) < (ulong)upnrho.qvqupb(2741))
                {
                    seed ^= (ulong)upnrho.qvqupb(3607);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3608);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 62372)) + upnrhr.qvqupl("", 60230))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnprz.mooeyt(seed, text);
        }
    }
    internal static class upnprz
    {
        internal static bool mooeyt(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3609);
            if ((decimal)seed < new decimal(upnrho.qvqupb(177)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(2720) < (ulong)upnrho.qvqupb(55))
                {
                    seed ^= (ulong)upnrho.qvqupb(3610);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(164);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 59181)) + upnrhr.qvqupl("", 60437))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpsa.fdonww(seed, text);
        }
    }
    internal static class upnpsa
    {
        internal static bool fdonww(ulong seed, string text)
        {
            seed %= (ulong)(long)upnrho.qvqupb(3611);
            if ((decimal)seed < new decimal(upnrho.qvqupb(172)))
            {
                if (seed % (ulong)(long)upnrho.qvqupb(2826) < (ulong)upnrho.qvqupb(2734))
                {
                    seed ^= (ulong)upnrho.qvqupb(3612);
                }
                ulong remainder = seed % (ulong)(long)upnrho.qvqupb(3613);
                if (Enumerable.Count(Enumerable.ToArray(remainder.ToString(upnrhr.qvqupl("", 59110)) + upnrhr.qvqupl("", 62053))) < upnrho.qvqupb(20))
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnpsb.mueogb(seed, text);
        }
    }
    internal static class upnpsb
    {
        internal static bool yxgbom;
        internal static bool mueogb(ulong seed, string text)
        {
            seed = (ulong)((long)seed + DateTime.Now.Millisecond);
            string combined = string.Concat(seed.ToString(), string.Format(upnrhr.qvqupl("", 60136), text, seed.GetHashCode()));
            if (!yxgbom)
            {
                yxgbom = combined == seed.ToString(upnrhr.qvqupl("", 63082));
            }
            if (yxgbom)
            {
                string.Format(upnrhr.qvqupl("", 58277), seed.GetHashCode());
                return upnrho.qvqupb(2) != 0;
            }
            return upnpsd.bqbpzi(text);
        }
    }
    internal static class upnpsc
    {
        public static bool idfqsu(string text)
        {
            if (text.Contains(upnrhr.qvqupl("", 63336)) || text.Contains(upnrhr.qvqupl("", 62554)))
            {
                return upnrho.qvqupb(2) != 0;
            }
            return upnrho.qvqupb(3) != 0;
        }
        public static bool idfqsv()
        {
            if (Debugger.IsAttached == true)
            {
                return upnrho.qvqupb(2) != 0;
            }
            try
            {
                if (HttpContext.Current != null)
                {
                    if (HttpContext.Current.Request.Url.Host == upnrhr.qvqupl("", 60088) || HttpContext.Current.Request.Url.Host == upnrhr.qvqupl("", 58459))
                        return upnrho.qvqupb(2) != 0;
                }
            }
            catch
            {
            }
            return upnrho.qvqupb(3) != 0;
        }
    }
}

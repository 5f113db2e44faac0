/*
 * Reduces the seed, optionally XORs it, and either returns after a hash-length test or forwards to
 * pssbwy.qpsbcr.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwx
    {
        internal static void xegulr(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(961);
             if (seed < (ulong) (long)psscfa.kwbmit(962))
             {
                 // Remainder-based gating means roughly the share of seeds below the limit get
                 // XORed; the rest pass through as they are.
                 if (seed % (ulong) (long)psscfa.kwbmit(963) < (ulong) (long)psscfa.kwbmit(4))
                 {
                     seed ^= (ulong) psscfa.kwbmit(964);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(965)).ToString(psscez.kwbmiq(14863)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(14907)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // By this point the seed has been folded by every earlier stage and this one; only
             // the final stage uses it with the license key.
             pssbwy.qpsbcr(seed, licenseKey, product);
        }
    }
}

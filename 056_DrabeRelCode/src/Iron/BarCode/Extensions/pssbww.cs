/*
 * Another fold-and-XOR stage whose successor is pssbwx.xegulr. The key and product ride along
 * unchanged.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbww
    {
        internal static void qfuokf(ulong seed, string licenseKey, pssbop product)
        {
             // The result replaces seed for the rest of the method, so both the XOR decision and
             // the forwarded value use the reduced number.
             seed %= (ulong) (long)psscfa.kwbmit(957);
             if (seed < (ulong) (long)psscfa.kwbmit(958))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(959) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(960);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(843)).ToString(psscez.kwbmiq(14956)).GetHashCode();
                 
                 // A return here leaves the caller with no signal, because the method is void.
                 if ((hashCode + psscez.kwbmiq(14872)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwx.xegulr(seed, licenseKey, product);
        }
    }
}

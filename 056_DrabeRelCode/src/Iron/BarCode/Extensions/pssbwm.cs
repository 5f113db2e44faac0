/*
 * Performs one seed-mixing step and passes the license key and product through untouched to
 * pssbwn.obhxhz, unless the length test returns early.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwm
    {
        internal static void kkbbsf(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(917);
             if (seed < (ulong) (long)psscfa.kwbmit(918))
             {
                 // The XOR condition depends only on the seed's remainder. The same incoming seed
                 // always makes the same XOR choice.
                 if (seed % (ulong) (long)psscfa.kwbmit(536) < (ulong) (long)psscfa.kwbmit(4))
                 {
                     seed ^= (ulong) psscfa.kwbmit(919);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(920)).ToString(psscez.kwbmiq(13733)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13659)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // Reached either when the seed was at or above the bound or when the combined text
             // length met the limit.
             pssbwn.obhxhz(seed, licenseKey, product);
        }
    }
}

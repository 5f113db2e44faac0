/*
 * Mixes the seed with a modulo and an optional XOR, then calls pssbwt.mtjqvn unless the derived
 * text is too short.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbws
    {
        internal static void rgdmpv(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(940);
             if (seed < (ulong) (long)psscfa.kwbmit(941))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(942) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(943);
                 }
                 
                 // This remainder modulus is also used in pssbwh, but the seed arriving here has
                 // been transformed by every stage in between.
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(898)).ToString(psscez.kwbmiq(15052)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(15075)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // When the seed is not below the bound, this call is reached without computing any
             // hash at all.
             pssbwt.mtjqvn(seed, licenseKey, product);
        }
    }
}

/*
 * A stage of the seed chain that reduces, conditionally XORs, and length-tests the seed. Its
 * successor is pssbws.rgdmpv.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwr
    {
        internal static void jwhoyx(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(936);
             if (seed < (ulong) (long)psscfa.kwbmit(937))
             {
                 // The remainder from this modulo is used only for the XOR decision. The seed
                 // itself is not reassigned here.
                 if (seed % (ulong) (long)psscfa.kwbmit(938) < (ulong) (long)psscfa.kwbmit(3))
                 {
                     seed ^= (ulong) psscfa.kwbmit(939);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(259)).ToString(psscez.kwbmiq(13612)).GetHashCode();
                 
                 // The combined text counts the hash digits, any minus sign, and the appended
                 // string's characters, so the appended text alone can decide the outcome.
                 if ((hashCode + psscez.kwbmiq(13608)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbws.rgdmpv(seed, licenseKey, product);
        }
    }
}

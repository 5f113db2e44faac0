/*
 * The final reduce-and-XOR stage before the time-based step. It forwards to pssbxg.vlttix unless
 * the length test returns.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxf
    {
        internal static void gqisqs(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(994);
             if (seed < (ulong) (long)psscfa.kwbmit(995))
             {
                 // Seeds whose remainder is below the limit are XORed before hashing and before
                 // being forwarded.
                 if (seed % (ulong) (long)psscfa.kwbmit(671) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(996);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(997)).ToString(psscez.kwbmiq(15933)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(16338)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // After this call the seed is no longer reduced by any modulo; pssbxg uses it as it
             // arrives.
             pssbxg.vlttix(seed, licenseKey, product);
        }
    }
}

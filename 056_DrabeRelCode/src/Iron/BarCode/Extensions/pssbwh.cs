/*
 * Applies one more modulo, XOR and length round to the seed. The seed is changed; licenseKey and
 * product are passed to pssbwi.evxvan unchanged.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwh
    {
        internal static void usvgbq(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(894);
             if (seed < (ulong) (long)psscfa.kwbmit(895))
             {
                 // The XOR runs only when the remainder of this second modulo falls below the
                 // limit, so two seeds that reduce the same way take the same branch.
                 if (seed % (ulong) (long)psscfa.kwbmit(896) < (ulong) (long)psscfa.kwbmit(19))
                 {
                     seed ^= (ulong) psscfa.kwbmit(897);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(898)).ToString(psscez.kwbmiq(13821)).GetHashCode();
                 
                 // If the combined text is shorter than the limit, the method returns and no later
                 // stage in the chain runs.
                 if ((hashCode + psscez.kwbmiq(13812)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwi.evxvan(seed, licenseKey, product);
        }
    }
}

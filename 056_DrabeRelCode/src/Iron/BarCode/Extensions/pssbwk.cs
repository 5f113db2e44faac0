/*
 * Another link in the seed chain: it folds the seed modulo a fixed value and applies a conditional
 * XOR. It then continues to pssbwl.patjhm unless the length check returns.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwk
    {
        internal static void vgmxnr(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(908);
             if (seed < (ulong) (long)psscfa.kwbmit(909))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(910) < (ulong) (long)psscfa.kwbmit(64))
                 {
                     // Flipping bits with XOR can move the seed out of the reduced range. The next
                     // stage's modulo brings it back in.
                     seed ^= (ulong) psscfa.kwbmit(911);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(912)).ToString(psscez.kwbmiq(13706)).GetHashCode();
                 
                 // The early return is the chain's only exit before the next stage; this method
                 // returns nothing to report which path was taken.
                 if ((hashCode + psscez.kwbmiq(13702)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwl.patjhm(seed, licenseKey, product);
        }
    }
}

/*
 * Reduces the incoming seed, applies a remainder-gated XOR, and, unless a short derived string
 * ends the call, forwards the seed with the unchanged key and product to pssbwp.gggipe.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwo
    {
        internal static void xxnnpr(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(925);
             if (seed < (ulong) (long)psscfa.kwbmit(926))
             {
                 // If the remainder is below the limit, the XOR is applied; otherwise the reduced
                 // seed is kept as it is for the rest of the method.
                 if (seed % (ulong) (long)psscfa.kwbmit(927) < (ulong) (long)psscfa.kwbmit(74))
                 {
                     seed ^= (ulong) psscfa.kwbmit(928);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(866)).ToString(psscez.kwbmiq(13634)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13694)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // Failures in later stages propagate through this call; no stage here catches
             // exceptions.
             pssbwp.gggipe(seed, licenseKey, product);
        }
    }
}

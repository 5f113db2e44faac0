/*
 * A middle stage of the seed chain. It modulo-reduces the seed, may XOR it, and calls
 * pssbwo.xxnnpr unless the length comparison returns first.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwn
    {
        internal static void obhxhz(ulong seed, string licenseKey, pssbop product)
        {
             // Each stage folds with its own modulus, so the range of seed values narrows or
             // shifts from one link to the next.
             seed %= (ulong) (long)psscfa.kwbmit(921);
             if (seed < (ulong) (long)psscfa.kwbmit(922))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(923) < (ulong) (long)psscfa.kwbmit(19))
                 {
                     seed ^= (ulong) psscfa.kwbmit(924);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(279)).ToString(psscez.kwbmiq(13652)).GetHashCode();
                 
                 // Because the hash is randomized per process, whether this return fires can
                 // differ from run to run for the same input.
                 if ((hashCode + psscez.kwbmiq(13648)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwo.xxnnpr(seed, licenseKey, product);
        }
    }
}

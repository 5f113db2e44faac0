/*
 * A chain stage that reduces, may XOR, and length-tests the seed. It hands the result to
 * pssbwj.ldqcly unless the length test stops it first.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwi
    {
        internal static void evxvan(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(899);
             if (seed < (ulong) (long)psscfa.kwbmit(900))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(901) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(902);
                 }
                 
                 // string.GetHashCode on .NET Core is randomized per process. The resulting hash,
                 // and therefore its text length, can change between runs for the same seed.
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(379)).ToString(psscez.kwbmiq(13803)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(13794)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // The seed passed on is the reduced value, XORed if that branch was taken.
             pssbwj.ldqcly(seed, licenseKey, product);
        }
    }
}

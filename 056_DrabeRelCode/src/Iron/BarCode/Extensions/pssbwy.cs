/*
 * One step in the seed chain. It performs a modulo, a conditional XOR and a text-length test
 * before calling pssbwz.jaflxq.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbwy
    {
        internal static void qpsbcr(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(966);
             // Seeds that fail this comparison bypass the hash computation entirely, which makes
             // that path cheaper.
             if (seed < (ulong) (long)psscfa.kwbmit(967))
             {
                 if (seed % (ulong) (long)psscfa.kwbmit(968) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(969);
                 }
                 
                 // ToString with a format string from psscez.kwbmiq decides the digit layout that
                 // gets hashed.
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(592)).ToString(psscez.kwbmiq(14900)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(14898)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbwz.jaflxq(seed, licenseKey, product);
        }
    }
}

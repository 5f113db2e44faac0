/*
 * Applies one more fold, optional XOR and hash-length check to the seed. Continues to
 * pssbxd.gtsavr unless returning early.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxc
    {
        internal static void xacmwg(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(982);
             if (seed < (ulong) (long)psscfa.kwbmit(983))
             {
                 // The XOR test compares a remainder against a small limit, so the outcome depends
                 // only on the seed's value modulo this divisor.
                 if (seed % (ulong) (long)psscfa.kwbmit(984) < (ulong) (long)psscfa.kwbmit(2))
                 {
                     seed ^= (ulong) psscfa.kwbmit(985);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(986)).ToString(psscez.kwbmiq(16125)).GetHashCode();
                 
                 // Because the string hash is randomized per process, this comparison's result for
                 // a given seed is stable only within one process.
                 if ((hashCode + psscez.kwbmiq(16113)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             pssbxd.gtsavr(seed, licenseKey, product);
        }
    }
}

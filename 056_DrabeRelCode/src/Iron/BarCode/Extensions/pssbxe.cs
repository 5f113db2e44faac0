/*
 * Reduces the seed and may XOR it, then either stops on a short hash string or passes everything
 * to pssbxf.gqisqs.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxe
    {
        internal static void qborih(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(990);
             if (seed < (ulong) (long)psscfa.kwbmit(991))
             {
                 // The divisor comes from index 8, reused from elsewhere in the lookup table. Its
                 // value must be non-zero to avoid a division exception.
                 if (seed % (ulong) (long)psscfa.kwbmit(8) < (ulong) (long)psscfa.kwbmit(55))
                 {
                     seed ^= (ulong) psscfa.kwbmit(992);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(993)).ToString(psscez.kwbmiq(16001)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(15878)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     return;
                 }
             }
             
             // The last mixed seed produced before pssbxg adds the time component.
             pssbxf.gqisqs(seed, licenseKey, product);
        }
    }
}

/*
 * A seed-chain stage. It takes the usual modulo, XOR and length steps and forwards to
 * pssbxb.ssbkir.
 */
using System;
using System.Linq;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxa
    {
        internal static void dpulec(ulong seed, string licenseKey, pssbop product)
        {
             seed %= (ulong) (long)psscfa.kwbmit(974);
             if (seed < (ulong) (long)psscfa.kwbmit(975))
             {
                 // With a divisor of 5 and a limit of 2, seeds whose remainders are 0 or 1 get
                 // XORed and the rest do not.
                 if (seed % (ulong) (long)psscfa.kwbmit(108) < (ulong) (long)psscfa.kwbmit(71))
                 {
                     seed ^= (ulong) psscfa.kwbmit(976);
                 }
                 
                 int hashCode = (seed % (ulong) (long) psscfa.kwbmit(977)).ToString(psscez.kwbmiq(15327)).GetHashCode();
                 
                 if ((hashCode + psscez.kwbmiq(14651)).ToCharArray().ToArray().Count() < psscfa.kwbmit(4))
                 {
                     // Ending here means pssbxb and the later stages never see this seed.
                     return;
                 }
             }
             
             pssbxb.ssbkir(seed, licenseKey, product);
        }
    }
}

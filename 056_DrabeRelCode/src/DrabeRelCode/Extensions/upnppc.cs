/*
 * Continues the seed chain with its own constants, ending early with a fixed result or forwarding
 * the seed and key to upnppd.osyocy.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppc
 {
   internal static bool lpqmpf(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(1459);
     // The XOR and remainder steps run only when the reduced seed is below the decimal bound;
     // otherwise the seed goes straight to the next stage.
     if ((decimal) seed < new decimal(upnrho.qvqupb(74)))
     {
       if (seed % (ulong) upnrho.qvqupb(317) < (ulong) upnrho.qvqupb(228))
         seed ^= (ulong) upnrho.qvqupb(3345);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3346);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 61664)) + upnrhr.qvqupl("", 57568))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppd.osyocy(seed, licenseKey);
   }
 }

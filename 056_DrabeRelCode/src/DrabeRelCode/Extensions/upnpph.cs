/*
 * Applies the same reduce, optional XOR and length test to the seed, then returns a fixed result
 * or calls upnppi.fyhakj.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnpph
 {
   internal static bool tlaccb(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3356);
     if ((decimal) seed < new decimal(upnrho.qvqupb(170)))
     {
       // The remainder and its bound come from a different pair of constants than the outer
       // comparison, so the two tests are independent.
       if (seed % (ulong) upnrho.qvqupb(141) < (ulong) upnrho.qvqupb(1389))
         seed ^= (ulong) upnrho.qvqupb(3357);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3358);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 60663)) + upnrhr.qvqupl("", 62341))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppi.fyhakj(seed, licenseKey);
   }
 }

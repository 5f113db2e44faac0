/*
 * Reduces the seed again with its own constants, tests the length of a formatted remainder, and
 * then returns a fixed result or calls upnppg.rwrptq.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppf
 {
   internal static bool dlucqw(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3351);
     if ((decimal) seed < new decimal(upnrho.qvqupb(94)))
     {
       if (seed % (ulong) upnrho.qvqupb(93) < (ulong) upnrho.qvqupb(2013))
         seed ^= (ulong) upnrho.qvqupb(1165);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3352);
       // A short formatted remainder ends the chain here. A longer one, or a seed at or above the
       // bound, continues with the next stage.
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 62044)) + upnrhr.qvqupl("", 63696))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppg.rwrptq(seed, licenseKey);
   }
 }

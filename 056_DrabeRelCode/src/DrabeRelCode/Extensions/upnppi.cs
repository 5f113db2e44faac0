/*
 * Last of the seed-only stages. It returns a fixed result or forwards the seed and key to
 * upnppj.reoegi.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppi
 {
   internal static bool fyhakj(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3359);
     if ((decimal) seed < new decimal(upnrho.qvqupb(235)))
     {
       if (seed % (ulong) upnrho.qvqupb(2650) < (ulong) upnrho.qvqupb(91))
         seed ^= (ulong) upnrho.qvqupb(3360);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3361);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 60025)) + upnrhr.qvqupl("", 59179))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     // upnppj.reoegi, unlike the stages before it, uses licenseKey when it builds a string.
     return upnppj.reoegi(seed, licenseKey);
   }
 }

/*
 * Repeats the seed-stage pattern with its own constants and either stops with a fixed result or
 * forwards to upnppf.dlucqw.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppe
 {
   internal static bool kvsnng(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3349);
     if ((decimal) seed < new decimal(upnrho.qvqupb(34)))
     {
       // The XOR applies only when the seed's remainder falls under the second bound, so the
       // forwarded seed can differ from the one that was reduced.
       if (seed % (ulong) upnrho.qvqupb(227) < (ulong) upnrho.qvqupb(307))
         seed ^= (ulong) upnrho.qvqupb(2682);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3350);
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 63560)) + upnrhr.qvqupl("", 58022))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppf.dlucqw(seed, licenseKey);
   }
 }

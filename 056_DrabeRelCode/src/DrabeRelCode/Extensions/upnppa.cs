/*
 * Runs one stage of a chain of seed checks. It reduces the seed by fixed moduli and may XOR it,
 * then either returns a fixed result or passes seed and key on to upnppb.cydkmg.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppa
 {
   internal static bool qtbfkg(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3339);
     if ((decimal) seed < new decimal(upnrho.qvqupb(210)))
     {
       if (seed % (ulong) upnrho.qvqupb(1757) < (ulong) upnrho.qvqupb(238))
         seed ^= (ulong) upnrho.qvqupb(3340);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3341);
       // Only the seed decides this early exit; licenseKey is passed along and never read in this
       // stage.
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 60929)) + upnrhr.qvqupl("", 62354))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppb.cydkmg(seed, licenseKey);
   }
 }

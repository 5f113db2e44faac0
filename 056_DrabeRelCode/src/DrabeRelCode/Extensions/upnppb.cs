/*
 * Follows upnppa.qtbfkg in the seed chain, applying its own moduli and XOR mask before either
 * returning a fixed result or calling upnppc.lpqmpf.
 */
namespace DrabeRelCode.Extensions;

 internal static class upnppb
 {
   internal static bool cydkmg(ulong seed, string licenseKey)
   {
     seed %= (ulong) upnrho.qvqupb(3342);
     if ((decimal) seed < new decimal(upnrho.qvqupb(238)))
     {
       if (seed % (ulong) upnrho.qvqupb(2030) < (ulong) upnrho.qvqupb(178))
         seed ^= (ulong) upnrho.qvqupb(3343);
       ulong reduced = seed % (ulong) upnrho.qvqupb(3344);
       // The exit test counts the characters of the formatted remainder plus a suffix and compares
       // that count with a bound, so only the remainder's length matters.
       if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(reduced.ToString(upnrhr.qvqupl("", 59161)) + upnrhr.qvqupl("", 61479))) < upnrho.qvqupb(20))
         return upnrho.qvqupb(3) != 0;
     }
     return upnppc.lpqmpf(seed, licenseKey);
   }
 }

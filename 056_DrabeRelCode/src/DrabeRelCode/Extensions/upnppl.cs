/*
 * Runs one stage of the message-producing chain in two state-machine loops. The first loop reduces
 * the seed and may forward at once to upnppm.xwrtsx, or XOR the seed before leaving. The second
 * loop hashes the reduced seed, formats a pending message, and either returns a fixed result or
 * forwards to upnppm.xwrtsx. Before every return or forward, message is set to pending, and a
 * forwarded call then overwrites it through its own out parameter.
 */
using System;

namespace DrabeRelCode.Extensions;

 internal static class upnppl
 {
   internal static bool fapoxf(
     ulong seed,
     string licenseKey,
     string productName,
     System.Reflection.Assembly assembly,
     out string message)
   {
     // hash stays 0 until the hash phase runs, so the length test sees whatever value it holds
     // when that phase is reached.
     int hash = 0;
     string pending = string.Empty;
     seed %= (ulong) upnrho.qvqupb(3363);
     // state and step start from values returned by upnoxw.ctosmp; those values decide which case
     // runs first.
     int state = upnoxw.ctosmp(74);
     int step = upnoxw.ctosmp(79);
     bool checkReady = false;
     while (!checkReady)
     {
       // Each pass XORs step with the same mask before the switch adds 113, so the next case
       // depends on both the last assignment and the mask.
       step ^= upnrho.qvqupb(159);
       switch (step + 113)
       {
         case 0:
           state = upnoxw.ctosmp(74);
           step = upnoxw.ctosmp(79);
           break;
         case 1:
           switch (state)
           {
             case -110:
               // Case 3 XORs state with the same mask, so a state written as a constant XOR the
               // mask turns back into that constant there.
               state = -22 ^ upnrho.qvqupb(159);
               step = upnoxw.ctosmp(82);
               break;
             case -109:
               // A seed at or above this bound hands over at once. At this point pending is still
               // string.Empty, because the format step runs only in the second loop.
               if (seed >= (ulong) upnrho.qvqupb(3364))
               {
                 message = pending;
                 return upnppm.xwrtsx(seed, licenseKey, productName, assembly, out message);
               }
               state = -20 ^ upnrho.qvqupb(159);
               step = upnoxw.ctosmp(82);
               break;
             case -108:
               // Leaving the loop here skips the XOR in the next state, so the seed enters the
               // second loop unchanged.
               if (seed % (ulong) upnrho.qvqupb(3365) >= (ulong) upnrho.qvqupb(72))
               {
                 checkReady = true;
                 break;
               }
               state = -19 ^ upnrho.qvqupb(159);
               step = upnoxw.ctosmp(82);
               break;
             case -107:
               seed ^= (ulong) upnrho.qvqupb(3366);
               checkReady = true;
               break;
             default:
               // An unknown state resets step instead of throwing, so the loop keeps cycling until
               // it reaches a known state.
               step = -9;
               break;
           }
           break;
         case 2:
           step = -23;
           break;
         case 3:
           state ^= upnrho.qvqupb(159);
           step = upnoxw.ctosmp(82);
           break;
         default:
           step = upnoxw.ctosmp(82);
           break;
       }
     }
     // reduced is computed once, after the first loop, so it includes any XOR applied there.
     ulong reduced = seed % (ulong) upnrho.qvqupb(3269);
     int phase = upnour.omedsk(63);
     // This loop has no exit condition; it ends only through one of the return statements.
     while (true)
     {
       phase ^= upnrho.qvqupb(176);
       switch (phase)
       {
         case -123:
           pending = string.Format(upnrhr.qvqupl("",  58195), (object) seed);
           phase = -2;
           break;
         case -122:
           // The test counts the characters of hash's text plus a suffix. A short result moves to
           // another phase, and a long one forwards to the next stage.
           if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + upnrhr.qvqupl("",  62105))) < upnrho.qvqupb(20))
           {
             phase = -14;
             break;
           }
           message = pending;
           return upnppm.xwrtsx(seed, licenseKey, productName, assembly, out message);
         case -121:
           // string.GetHashCode is randomized per process on .NET Core and later, so hash and the
           // length test above need not repeat across runs.
           hash = reduced.ToString(upnrhr.qvqupl("",  57757)).GetHashCode();
           phase = upnmvr.tpuqkp(57);
           break;
         case -120:
           phase = -1;
           break;
         case -119:
           message = pending;
           return upnrho.qvqupb(3) != 0;
         default:
           // An unmatched phase goes back to the start value, so the sequence restarts rather than
           // failing.
           phase = upnour.omedsk(63);
           break;
       }
     }
   }
 }

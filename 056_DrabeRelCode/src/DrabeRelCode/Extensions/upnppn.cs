/*
 * Runs the stage after upnppm.xwrtsx with the same two state-machine loops. The first loop reduces
 * the seed and may forward to upnppo.rlyvxm or apply an XOR. The second loop hashes the remainder,
 * formats pending, and either returns a fixed result or forwards to upnppo.rlyvxm. message is
 * assigned from pending before each exit.
 */
using System;

namespace DrabeRelCode.Extensions;

 internal static class upnppn
 {
   internal static bool tqujdm(
     ulong seed,
     string licenseKey,
     string productName,
     System.Reflection.Assembly assembly,
     out string message)
   {
     int hash = 0;
     string pending = string.Empty;
     seed %= (ulong) upnrho.qvqupb(3372);
     // state comes from upnoxw.ctosmp and step from a literal; both are masked before they are
     // used, so their raw values are not case labels.
     int state = upnoxw.ctosmp(82);
     int step = -32;
     bool checkReady = false;
     while (!checkReady)
     {
       step ^= upnrho.qvqupb(222);
       // The outer switch adds 112 to the masked step, so only masked values from -112 to -109
       // select a named case.
       switch (step + 112)
       {
         case 0:
           // The inner switch adds 111 to state, so states from -111 to -108 map to cases 0 to 3.
           switch (state + 111)
           {
             case 0:
               // A seed at or above this bound forwards with an empty message, because pending is
               // set only in the second loop.
               if (seed >= (ulong) upnrho.qvqupb(3373))
               {
                 message = pending;
                 return upnppo.rlyvxm(seed, licenseKey, productName, assembly, out message);
               }
               state = -22 ^ upnrho.qvqupb(160);
               step = upnour.omedsk(58);
               break;
             case 1:
               state = -21 ^ upnrho.qvqupb(160);
               step = upnour.omedsk(58);
               break;
             case 2:
               // A remainder at or above the bound leaves the loop without the XOR that the next
               // state would apply.
               if (seed % (ulong) upnrho.qvqupb(158) >= (ulong) upnrho.qvqupb(73))
               {
                 checkReady = true;
                 break;
               }
               state = upnoxw.ctosmp(83) ^ upnrho.qvqupb(160);
               step = upnour.omedsk(58);
               break;
             case 3:
               // The XOR result feeds both the later remainder and the seed passed to
               // upnppo.rlyvxm.
               seed ^= (ulong) upnrho.qvqupb(3374);
               checkReady = true;
               break;
             default:
               // Unknown states set step to a literal, so the next pass masks it back into one of
               // the dispatch cases.
               step = -30;
               break;
           }
           break;
         case 1:
           state = upnoxw.ctosmp(82);
           step = -32;
           break;
         case 2:
           step = upnoxw.ctosmp(84);
           break;
         case 3:
           state ^= upnrho.qvqupb(160);
           step = upnour.omedsk(58);
           break;
         default:
           step = upnour.omedsk(58);
           break;
       }
     }
     // reduced is fixed here and read only in the hash phase.
     ulong reduced = seed % (ulong) upnrho.qvqupb(3375);
     int phase = upnrho.qvqupb(3);
     while (true)
     {
       // Each pass masks phase before the switch, so the literals assigned below are pre-images of
       // the target cases under this mask.
       phase ^= upnrho.qvqupb(320);
       switch (phase)
       {
         case 115:
           phase = upnrho.qvqupb(48);
           break;
         case 116:
           // The hash comes from the remainder's formatted text and, on .NET Core and later, can
           // differ between process runs.
           hash = reduced.ToString(upnrhr.qvqupl("",  57763)).GetHashCode();
           phase = 1;
           break;
         case 117:
           // A short hash string keeps the loop going, while a long one forwards with the current
           // pending message.
           if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + upnrhr.qvqupl("",  63033))) < upnrho.qvqupb(20))
           {
             phase = 2;
             break;
           }
           message = pending;
           return upnppo.rlyvxm(seed, licenseKey, productName, assembly, out message);
         case 118:
           // The formatted seed becomes message on the next exit, whether that exit returns or
           // forwards.
           pending = string.Format(upnrhr.qvqupl("",  61342), (object) seed);
           phase = 3;
           break;
         case 119:
           message = pending;
           return upnrho.qvqupb(3) != 0;
         default:
           // An unmatched phase restarts from the initial value, so the loop can only end through
           // a return.
           phase = upnrho.qvqupb(3);
           break;
       }
     }
   }
 }

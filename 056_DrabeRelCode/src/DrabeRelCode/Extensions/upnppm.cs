/*
 * Runs the stage after upnppl.fapoxf with the same two-loop shape. The first loop reduces the seed
 * and may forward to upnppn.tqujdm or apply an XOR. The second loop hashes the remainder, formats
 * pending from the seed, and then returns a fixed result or forwards to upnppn.tqujdm. The message
 * out value always equals pending at the point of return or forwarding.
 */
using System;

namespace DrabeRelCode.Extensions;

 internal static class upnppm
 {
   internal static bool xwrtsx(
     ulong seed,
     string licenseKey,
     string productName,
     System.Reflection.Assembly assembly,
     out string message)
   {
     // hash and pending start empty; the second loop fills them only if its phases reach the hash
     // and format cases.
     int hash = 0;
     string pending = string.Empty;
     seed %= (ulong) upnrho.qvqupb(3367);
     int state = upnrho.qvqupb(52);
     // step starts at a literal and state at an upnrho.qvqupb value. The first switch adds 125 to
     // the masked step, so only masked values from -125 to -122 reach named cases.
     int step = -3;
     bool checkReady = false;
     while (!checkReady)
     {
       step ^= upnrho.qvqupb(253);
       switch (step + 125)
       {
         case 0:
           state = upnrho.qvqupb(52);
           step = -3;
           break;
         case 1:
           step = -1;
           break;
         case 2:
           switch (state)
           {
             // This state writes a constant XOR the mask into state; case 3 of the outer switch
             // XORs it again to recover the constant.
             case 119:
               state = 2 ^ upnrho.qvqupb(177);
               step = upnmvr.tpuqkp(59);
               break;
             case 120:
               // Forwarding here passes on the seed as reduced by this stage's modulus, along with
               // an empty pending message.
               if (seed >= (ulong) upnrho.qvqupb(3368))
               {
                 message = pending;
                 return upnppn.tqujdm(seed, licenseKey, productName, assembly, out message);
               }
               state = 12 ^ upnrho.qvqupb(177);
               step = upnmvr.tpuqkp(59);
               break;
             case 121:
               // A large remainder ends the loop at once and skips the XOR of the next state.
               if (seed % (ulong) upnrho.qvqupb(3369) >= (ulong) upnrho.qvqupb(29))
               {
                 checkReady = true;
                 break;
               }
               state = 15 ^ upnrho.qvqupb(177);
               step = upnmvr.tpuqkp(59);
               break;
             case 122:
               // The XOR changes the seed that both the later remainder and any forwarded call
               // receive.
               seed ^= (ulong) upnrho.qvqupb(3370);
               checkReady = true;
               break;
             default:
               // Unknown states set step to a literal, which the next pass masks again, so control
               // returns to the dispatch cases.
               step = -8;
               break;
           }
           break;
         case 3:
           state ^= upnrho.qvqupb(177);
           step = upnmvr.tpuqkp(59);
           break;
         default:
           step = upnmvr.tpuqkp(59);
           break;
       }
     }
     // The remainder is taken after the first loop, so it reflects any XOR applied there.
     ulong reduced = seed % (ulong) upnrho.qvqupb(3371);
     int phase = upnrho.qvqupb(2);
     while (true)
     {
       // phase is XORed with a mask on every pass, so the literal assignments in each case are
       // chosen to map to another case after masking.
       phase ^= upnrho.qvqupb(160);
       switch (phase)
       {
         case 117:
           phase = 12;
           break;
         case 118:
           // The character count of hash's text plus a suffix decides the route. Under the bound
           // the loop continues, and otherwise the call moves on to the next stage.
           if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + upnrhr.qvqupl("",  58411))) < upnrho.qvqupb(20))
           {
             phase = 14;
             break;
           }
           message = pending;
           return upnppn.tqujdm(seed, licenseKey, productName, assembly, out message);
         case 119:
           // pending holds the formatted seed and becomes message on every later exit from this
           // loop.
           pending = string.Format(upnrhr.qvqupl("",  57554), (object) seed);
           phase = upnrho.qvqupb(3);
           break;
         case 120:
           // hash comes from the remainder's formatted text, and on .NET Core and later string
           // hashing is randomized per process.
           hash = reduced.ToString(upnrhr.qvqupl("",  61547)).GetHashCode();
           phase = 15;
           break;
         case 121:
           message = pending;
           // This is the only exit in this loop that returns without forwarding; the result comes
           // from upnrho.qvqupb and not from the key.
           return upnrho.qvqupb(3) != 0;
         default:
           phase = upnrho.qvqupb(2);
           break;
       }
     }
   }
 }

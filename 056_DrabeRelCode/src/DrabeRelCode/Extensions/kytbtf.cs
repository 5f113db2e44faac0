/*
 * Reduces pointless_number, then lets a XOR-driven state loop choose between forwarding to
 * kytbtg<TLicense>.Loop and leaving the loop. Leaving happens by a remainder test or after masking
 * the number. A second loop over a remainder of the result computes a string hash and may forward
 * on a length test. It may also set Message, and returns whether kytdkl.bpqynq(3) is nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtf<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3484));

            // The start state and the reset value both come from kysyjs.wayemu(128), so each reset
            // repeats the same first XOR result.
            int state = kysyjs.wayemu(128);
            while (true)
            {
                state ^= kytdkl.bpqynq(2516);
                int branch = state + 223;
                if (branch == 0)
                {
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3486)) >= (ulong)kytdkl.bpqynq(4))
                        break;
                    // When the remainder test fails, the next state comes from
                    // kytcwz.xvitcx.keuqjc(139), and the XOR at the top of the next pass turns it
                    // into a branch index.
                    state = kytcwz.xvitcx.keuqjc(139);
                }
                else if (branch == 1)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3485))
                        return kytbtg<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = -5;
                }
                else if (branch == 2)
                {
                    state = -7;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3487);
                    break;
                }
                else
                {
                    state = kysyjs.wayemu(128);
                }
            }

            // The remainder uses kytdkl.bpqynq(2654) as its divisor. Divisors cast from int to
            // ulong wrap if negative, and a zero divisor throws DivideByZeroException.
            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(2654);

            int step = kytdkl.bpqynq(182);
            while (true)
            {
                step ^= kytdkl.bpqynq(2514);
                switch (step)
                {
                    case 227:
                        step = 58;
                        break;

                    case 228:
                        // Because the integer hash has at most 11 characters, whether this passes
                        // depends heavily on the decoded suffix's length.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 63160))) >= kytdkl.bpqynq(20))
                            return kytbtg<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = kytdkl.bpqynq(108);
                        break;

                    case 229:
                        // The message text comes from a decoded format, with the current
                        // pointless_number passed as its first argument.
                        Message = string.Format(kytdko.bpqyoa("", 60120), pointless_number);
                        step = 62;
                        break;

                    case 230:
                        hash = remainder.ToString(kytdko.bpqyoa("", 62467)).GetHashCode();
                        step = 61;
                        break;

                    case 231:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytdkl.bpqynq(182);
                        break;
                }
            }
        }
    }
}

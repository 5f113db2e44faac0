/*
 * Narrows pointless_number by a modulus, then loops on a state value XORed with a fixed mask each
 * pass until a branch breaks out or forwards to kytbtd<TLicense>.Loop. The second loop works the
 * same way over a remainder of the number. In it, a string hash, a length test, an optional
 * Message and a final boolean from kytdkl.bpqynq(3) decide the outcome. Key, Product and
 * AssemblyBeingLicensed are only passed along.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtc<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3469));

            // The loop XORs before testing, so a branch is picked from this start value XOR the
            // mask, never from the start value itself.
            int state = kytdkl.bpqynq(118);
            while (true)
            {
                state ^= kytdkl.bpqynq(2514);
                // Here the index is state minus 222. Branch 0 needs an XORed state of exactly 222,
                // and branch 3 needs 225.
                int branch = state - 222;
                if (branch == 0)
                {
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3471)) >= (ulong)kytdkl.bpqynq(15))
                        break;
                    state = 56;
                }
                else if (branch == 1)
                {
                    state = kytdkl.bpqynq(99);
                }
                else if (branch == 2)
                {
                    // Forwarding returns kytbtd's result and its Message directly, so nothing
                    // after this point runs for large reduced numbers.
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3470))
                        return kytbtd<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = 7;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3472);
                    break;
                }
                else
                {
                    state = kytdkl.bpqynq(118);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3473);

            int step = kyszfk.jngjvp(98);
            while (true)
            {
                step ^= kytdkl.bpqynq(4154);
                switch (step)
                {
                    case -222:
                        step = -4;
                        break;

                    case -221:
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 58261))) >= kytdkl.bpqynq(20))
                            return kytbtd<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        // When the length test fails, the next step comes from
                        // JsonSerializationException.ppbnqc(127), and is XORed again at the top of
                        // the loop.
                        step = Newtonsoft.Json.JsonSerializationException.ppbnqc(127);
                        break;

                    case -220:
                        hash = remainder.ToString(kytdko.bpqyoa("", 60718)).GetHashCode();
                        step = -3;
                        break;

                    case -219:
                        Message = string.Format(kytdko.bpqyoa("", 61434), pointless_number);
                        step = -8;
                        break;

                    case -218:
                        // The result here depends only on kytdkl.bpqynq(3), not on the key,
                        // product or assembly.
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kyszfk.jngjvp(98);
                        break;
                }
            }
        }
    }
}

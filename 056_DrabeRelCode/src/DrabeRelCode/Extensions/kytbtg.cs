/*
 * Applies a modulus to pointless_number and enters a state loop keyed on state minus 219. There, a
 * bound check may return kytbth<TLicense>.Loop, and a remainder test or a bit mask ends the loop.
 * The second loop hashes the formatted remainder and may forward again on string length. It may
 * set Message, and otherwise returns whether kytdkl.bpqynq(3) is nonzero. Key, Product and
 * AssemblyBeingLicensed are never read here, only forwarded.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtg<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3488));

            int state = kytdkl.bpqynq(182);
            while (true)
            {
                state ^= kytdkl.bpqynq(4156);
                // Branch 0 needs an XORed state of 219, branch 1 needs 220, and so on up to 222
                // for the masking exit.
                int branch = state - 219;
                if (branch == 0)
                {
                    // This modulus uses kytdkl.bpqynq(2569), a different divisor from the one that
                    // reduced the number on entry.
                    if ((pointless_number % (ulong)kytdkl.bpqynq(2569)) >= (ulong)kytdkl.bpqynq(98))
                        break;
                    state = 61;
                }
                else if (branch == 1)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3489))
                        return kytbth<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = kytdkl.bpqynq(179);
                }
                else if (branch == 2)
                {
                    state = 62;
                }
                else if (branch == 3)
                {
                    // The mask is applied after reduction, so the number used for the remainder
                    // may exceed the earlier divisor.
                    pointless_number ^= (ulong)kytdkl.bpqynq(3490);
                    break;
                }
                else
                {
                    state = kytdkl.bpqynq(182);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3491);

            int step = kytdkl.bpqynq(161);
            while (true)
            {
                step ^= kytdkl.bpqynq(2519);
                switch (step)
                {
                    case 233:
                        // The format string decides how the remainder is rendered, which changes
                        // the text being hashed and therefore the hash.
                        hash = remainder.ToString(kytdko.bpqyoa("", 62728)).GetHashCode();
                        step = kytdkl.bpqynq(166);
                        break;

                    case 234:
                        // When the combined length falls short, control moves to state 54 and is
                        // XORed again, without forwarding.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 62774))) >= kytdkl.bpqynq(20))
                            return kytbth<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 54;
                        break;

                    case 235:
                        Message = string.Format(kytdko.bpqyoa("", 59701), pointless_number);
                        step = 48;
                        break;

                    case 236:
                        step = 49;
                        break;

                    case 237:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytdkl.bpqynq(161);
                        break;
                }
            }
        }
    }
}

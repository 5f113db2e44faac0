/*
 * Takes pointless_number modulo one value, then runs a state loop in which a bound check can hand
 * all arguments to kytbtf<TLicense>.Loop. A remainder check or a fixed XOR ends that loop. The
 * second loop hashes a formatted remainder and may forward on a long enough hash string. It may
 * also write Message, and returns whether kytdkl.bpqynq(3) is nonzero if nothing forwards.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbte<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3479));

            int state = kytark.pivhhg(163);
            while (true)
            {
                state ^= kytdkl.bpqynq(2516);
                // With an offset of +229, state must XOR to -229 for the bound check and to -226
                // for the masking exit.
                int branch = state + 229;
                if (branch == 0)
                {
                    // The bound check runs on the reduced number, so it can pass only if the bound
                    // is smaller than the earlier divisor.
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3480))
                        return kytbtf<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = -57;
                }
                else if (branch == 1)
                {
                    state = kytark.pivhhg(167);
                }
                else if (branch == 2)
                {
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3481)) >= (ulong)kytdkl.bpqynq(98))
                        break;
                    state = -60;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3482);
                    break;
                }
                else
                {
                    state = kytark.pivhhg(163);
                }
            }

            // The divisor here differs from the first one, so the remainder is a second reduction
            // of a number that may already be masked.
            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3483);

            int step = kytdkl.bpqynq(119);
            while (true)
            {
                step ^= kytdkl.bpqynq(4154);
                switch (step)
                {
                    case 224:
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 61417))) >= kytdkl.bpqynq(20))
                            return kytbtf<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 63;
                        break;

                    case 225:
                        Message = string.Format(kytdko.bpqyoa("", 58554), pointless_number);
                        step = 58;
                        break;

                    case 226:
                        step = 60;
                        break;

                    case 227:
                        // The hash starts at 0. If the length test runs before this case, it sees
                        // "0", one character, plus the suffix.
                        hash = remainder.ToString(kytdko.bpqyoa("", 62929)).GetHashCode();
                        step = kytdkl.bpqynq(186);
                        break;

                    case 228:
                        // Reaching this case ends the method with a value that does not depend on
                        // any input.
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytdkl.bpqynq(119);
                        break;
                }
            }
        }
    }
}

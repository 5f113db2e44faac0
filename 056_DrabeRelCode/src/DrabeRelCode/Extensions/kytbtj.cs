/*
 * Cuts pointless_number down with a modulus, then walks a state loop indexed by state minus 224.
 * The loop can return kytbtk<TLicense>.Loop's result for a large enough number, or stop on a
 * remainder test or after masking. The second loop hashes the remainder's formatted text and may
 * forward on a length test. It can write Message, and returns whether kytdkl.bpqynq(3) is nonzero
 * when nothing forwards.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtj<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3501));

            int state = kytdkl.bpqynq(4);
            while (true)
            {
                state ^= kytdkl.bpqynq(3346);
                // Branch 0 needs an XORed state of 224 and branch 3 needs 227. Any other value
                // sends state back to kytdkl.bpqynq(4).
                int branch = state - 224;
                if (branch == 0)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3502))
                        return kytbtk<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = 10;
                }
                else if (branch == 1)
                {
                    state = kytdkl.bpqynq(98);
                }
                else if (branch == 2)
                {
                    // Both the divisor and the threshold come from small kytdkl.bpqynq indices, so
                    // this exit depends entirely on those returned values.
                    if ((pointless_number % (ulong)kytdkl.bpqynq(80)) >= (ulong)kytdkl.bpqynq(4))
                        break;
                    state = 11;
                }
                else if (branch == 3)
                {
                    // Masking flips bits of the reduced number, so the remainder below is computed
                    // from the flipped value.
                    pointless_number ^= (ulong)kytdkl.bpqynq(3503);
                    break;
                }
                else
                {
                    state = kytdkl.bpqynq(4);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3504);

            int step = kytdkl.bpqynq(20);
            while (true)
            {
                step ^= kytdkl.bpqynq(4156);
                switch (step)
                {
                    case 224:
                        // The next step comes from kytdkl.bpqynq(3), the same call whose nonzero
                        // test forms the final return value.
                        hash = remainder.ToString(kytdko.bpqyoa("", 58407)).GetHashCode();
                        step = kytdkl.bpqynq(3);
                        break;

                    case 225:
                        Message = string.Format(kytdko.bpqyoa("", 59499), pointless_number);
                        step = 7;
                        break;

                    case 226:
                        step = 1;
                        break;

                    case 227:
                        // Short combined strings move to step 2; long enough ones hand the current
                        // number and all other arguments to kytbtk.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 60328))) < kytdkl.bpqynq(20))
                        {
                            step = 2;
                            break;
                        }
                        return kytbtk<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                    case 228:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytdkl.bpqynq(20);
                        break;
                }
            }
        }
    }
}

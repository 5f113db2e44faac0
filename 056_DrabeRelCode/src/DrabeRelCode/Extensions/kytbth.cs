/*
 * Narrows pointless_number, then runs a state loop offset by 227 that forwards to
 * kytbti<TLicense>.Loop on a bound check, or exits on a remainder test or after masking. A second
 * loop computes a remainder with kytdkl.bpqynq(238) and hashes its formatted text. It forwards if
 * that text plus a suffix is long enough, may fill Message, and otherwise returns whether
 * kytdkl.bpqynq(3) is nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbth<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3492));

            int state = kytdkl.bpqynq(183);
            while (true)
            {
                state ^= kytdkl.bpqynq(4154);
                // An XORed state of 227 hits branch 0, which only sets a new state; 228 to 230 hit
                // the checks and the masking exit.
                int branch = state - 227;
                if (branch == 0)
                {
                    state = 61;
                }
                else if (branch == 1)
                {
                    // A remainder at or above the threshold ends the loop with the reduced number
                    // intact.
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3494)) >= (ulong)kytdkl.bpqynq(81))
                        break;
                    state = 56;
                }
                else if (branch == 2)
                {
                    // Forwarding hands over the current reduced number, not the caller's original
                    // value.
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3493))
                        return kytbti<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = 58;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3495);
                    break;
                }
                else
                {
                    state = kytdkl.bpqynq(183);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(238);

            int step = kytark.pivhhg(156);
            while (true)
            {
                step ^= kytdkl.bpqynq(2512);
                switch (step)
                {
                    case -228:
                        Message = string.Format(kytdko.bpqyoa("", 59186), pointless_number);
                        step = -8;
                        break;

                    case -227:
                        step = -59;
                        break;

                    case -226:
                        // A combined length below kytdkl.bpqynq(20) keeps control in this method;
                        // reaching it forwards to kytbti.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 58427))) < kytdkl.bpqynq(20))
                        {
                            step = -60;
                            break;
                        }
                        return kytbti<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                    case -225:
                        hash = remainder.ToString(kytdko.bpqyoa("", 60785)).GetHashCode();
                        step = -58;
                        break;

                    case -224:
                        // The returned boolean is fixed by kytdkl.bpqynq(3) and ignores the hash
                        // and remainder computed above.
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytark.pivhhg(156);
                        break;
                }
            }
        }
    }
}

/*
 * Reduces pointless_number modulo a kytdkl.bpqynq value, then XORs a state each pass to pick among
 * a bound check that forwards to kytbtj<TLicense>.Loop, a remainder test, a masking exit and
 * resets. A second loop hashes a formatted remainder and tests the length of the hash text plus a
 * suffix, which can forward again. It may fill Message, and otherwise returns whether
 * kytdkl.bpqynq(3) is nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbti<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3496));

            int state = kytark.pivhhg(167);
            while (true)
            {
                state ^= kytdkl.bpqynq(4159);
                // The offset is +223, so states -223 through -220 after the XOR select branches 0
                // to 3. Anything else resets the state from kytark.pivhhg(167).
                int branch = state + 223;
                if (branch == 0)
                {
                    state = -59;
                }
                else if (branch == 1)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3497))
                        return kytbtj<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = kytark.pivhhg(156);
                }
                else if (branch == 2)
                {
                    // Breaking here keeps the number as reduced; only branch 3 masks it before the
                    // remainder is taken.
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3498)) >= (ulong)kytdkl.bpqynq(48))
                        break;
                    state = -64;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3499);
                    break;
                }
                else
                {
                    state = kytark.pivhhg(167);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3500);

            int step = kytark.pivhhg(156);
            while (true)
            {
                step ^= kytdkl.bpqynq(2512);
                switch (step)
                {
                    case -225:
                        // hash is the only value the length test reads, so this case must run
                        // before that test for the remainder to matter.
                        hash = remainder.ToString(kytdko.bpqyoa("", 60980)).GetHashCode();
                        step = -8;
                        break;

                    case -224:
                        // For example, a hash of 7 gives "7", one character, so the suffix alone
                        // would need to reach kytdkl.bpqynq(20) minus 1.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 62185))) >= kytdkl.bpqynq(20))
                            return kytbtj<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -6;
                        break;

                    case -223:
                        step = -7;
                        break;

                    case -222:
                        Message = string.Format(kytdko.bpqyoa("", 59211), pointless_number);
                        // After formatting, the next step is taken from
                        // JsonSerializationException.ppbnqc(127) and mixed by the XOR on the next
                        // pass.
                        step = Newtonsoft.Json.JsonSerializationException.ppbnqc(127);
                        break;

                    case -221:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytark.pivhhg(156);
                        break;
                }
            }
        }
    }
}

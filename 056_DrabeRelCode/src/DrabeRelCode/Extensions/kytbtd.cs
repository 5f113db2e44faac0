/*
 * Reduces pointless_number modulo a kytdkl.bpqynq value and steps through two state loops. Each
 * loop XORs its state with a fixed mask and branches on the outcome. Either loop may return the
 * result of kytbte<TLicense>.Loop with the same arguments. Otherwise the method may fill Message
 * with the number, computes a hash of the remainder, and returns whether kytdkl.bpqynq(3) is
 * nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtd<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            // The out parameter starts as null, so a return through the final case leaves Message
            // null unless the formatting case ran first.
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3474));

            int state = kytark.pivhhg(167);
            while (true)
            {
                state ^= kytdkl.bpqynq(2512);
                // The offset is +228, so branch 0 needs an XORed state of -228 and branch 3 needs
                // -225. Any other value resets the state.
                int branch = state + 228;
                if (branch == 0)
                {
                    state = kytark.pivhhg(169);
                }
                else if (branch == 1)
                {
                    // The number leaves the loop unchanged if its remainder meets the threshold;
                    // otherwise the state moves on and the loop continues.
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3476)) >= (ulong)kytdkl.bpqynq(15))
                        break;
                    state = -57;
                }
                else if (branch == 2)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3475))
                        return kytbte<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = -59;
                }
                else if (branch == 3)
                {
                    // This XOR is applied after the modulus, so the later remainder is taken from
                    // the masked value rather than the reduced one.
                    pointless_number ^= (ulong)kytdkl.bpqynq(3477);
                    break;
                }
                else
                {
                    state = kytark.pivhhg(167);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3478);

            int step = kytdkl.bpqynq(182);
            while (true)
            {
                step ^= kytdkl.bpqynq(4157);
                switch (step)
                {
                    case 219:
                        Message = string.Format(kytdko.bpqyoa("", 63112), pointless_number);
                        step = kytdkl.bpqynq(119);
                        break;

                    case 220:
                        step = 62;
                        break;

                    case 221:
                        hash = remainder.ToString(kytdko.bpqyoa("", 60721)).GetHashCode();
                        step = 60;
                        break;

                    case 222:
                        // Forwarding happens only when the hash text plus suffix reaches the
                        // kytdkl.bpqynq(20) length. Shorter strings send control to another step
                        // instead.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 59271))) < kytdkl.bpqynq(20))
                        {
                            step = 57;
                            break;
                        }
                        return kytbte<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                    case 223:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytdkl.bpqynq(182);
                        break;
                }
            }
        }
    }
}

/*
 * Reduces pointless_number, then walks a state loop that either forwards everything to
 * kytbtc<TLicense>.Loop or breaks out, possibly after XORing the number. A second loop hashes the
 * formatted remainder, and may forward again when the hash text plus a suffix is long enough. It
 * can also format Message from the number, and otherwise returns whether kytdkl.bpqynq(3) is
 * nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbtb<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            Message = null;

            // After this step the number is below the divisor whenever the divisor is nonzero.
            // That bounds the threshold comparisons that follow.
            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3464));

            int state = kytckt.ykfdbi(108);
            while (true)
            {
                state ^= kytdkl.bpqynq(2521);
                int branch = state + 218;
                if (branch == 0)
                {
                    state = -3;
                }
                else if (branch == 1)
                {
                    // A reduced number at or above this bound skips the rest of this method, and
                    // kytbtc then decides both the result and Message.
                    if (pointless_number >= (ulong)kytdkl.bpqynq(3465))
                        return kytbtc<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = kysyjs.wayemu(150);
                }
                else if (branch == 2)
                {
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3466)) >= (ulong)kytdkl.bpqynq(63))
                        break;
                    state = -14;
                }
                else if (branch == 3)
                {
                    pointless_number ^= (ulong)kytdkl.bpqynq(3467);
                    break;
                }
                else
                {
                    state = kytckt.ykfdbi(108);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(3468);

            int step = kytckt.ykfdbi(108);
            while (true)
            {
                step ^= kytdkl.bpqynq(2892);
                switch (step)
                {
                    case -227:
                        // The remainder is formatted with a decoded format string before hashing,
                        // so the hash depends on both the remainder and that format.
                        hash = remainder.ToString(kytdko.bpqyoa("", 63019)).GetHashCode();
                        step = -1;
                        break;

                    case -226:
                        // The length of hash.ToString() runs from 1 (for 0) to 11 (for
                        // int.MinValue, "-2147483648"). The suffix's length is added on top before
                        // the comparison.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 61572))) >= kytdkl.bpqynq(20))
                            return kytbtc<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = kytark.pivhhg(163);
                        break;

                    case -225:
                        step = -2;
                        break;

                    case -224:
                        // This uses the same decoded string as the length test above, here as a
                        // format with pointless_number as argument {0}.
                        Message = string.Format(kytdko.bpqyoa("", 61572), pointless_number);
                        step = -64;
                        break;

                    case -223:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytckt.ykfdbi(108);
                        break;
                }
            }
        }
    }
}

/*
 * Second stage of the license check chain, called by LicenseCheckStage1: it reduces
 * pointless_number, walks two XOR-driven switch loops, and either forwards every argument to
 * LicenseCheckStage3 or returns a Boolean. The ZXing.PDF417 import is used only for
 * PDF417EncodingOptions.ddgqen, which supplies the first loop's starting state.
 */
using System.Linq;
using System.Reflection;
using ZXing.PDF417;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage2<TValidator> where TValidator : wbboiz, new()
    {
        internal static bool Loop(
          ulong pointless_number,
          string Key,
          string Product,
          Assembly AssemblyBeingLicensed,
          out string Message)
        {
            Message = null;
            int hash = 0;
            // Reducing modulo the returned divisor keeps pointless_number smaller than that
            // divisor before any comparison; for a divisor of 10, an input of 47 becomes 7.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3211);
            int state = PDF417EncodingOptions.ddgqen(88);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(309);
                // With the offset 143, case 1 runs when the XORed state is -142.
                switch (state + 143)
                {
                    case 0:
                        state = -26;
                        break;
                    case 1:
                        // Forwarding here ends this stage early with the number as reduced, before
                        // any XOR from case 3.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3212))
                            return LicenseCheckStage3<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -28;
                        break;
                    case 2:
                        // Along with case 3, this is one of two ways to end the loop without
                        // leaving the method.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3213) >= (ulong)wbbqdx.ivdtqr(29))
                            scrambling = false;
                        else
                            state = -29;
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3214);
                        scrambling = false;
                        break;
                    default:
                        // Unmatched states return to the ddgqen(88) start value and are XORed
                        // again on the next pass.
                        state = PDF417EncodingOptions.ddgqen(88);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(2324);
            int step = wbbnac.ycvtjf(111);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(308);
                switch (step)
                {
                    case -147:
                        step = -1;
                        break;
                    case -146:
                        Message = string.Format(wbbqea.ivdtrb("", 62678), (object)pointless_number);
                        // The next step comes from wbbqeh.ivdtsc rather than a literal; it is
                        // still XORed before the switch.
                        step = wbbqeh.ivdtsc(134);
                        break;
                    case -145:
                        if ((hash.ToString() + wbbqea.ivdtrb("", 59168)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage3<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -4;
                        break;
                    case -144:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 59088)).GetHashCode();
                        step = -3;
                        break;
                    case -143:
                        // Returns whether wbbqdx.ivdtqr(3) is non-zero; neither Key nor Product
                        // affects it.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbnac.ycvtjf(111);
                        break;
                }
            }
        }
    }
}

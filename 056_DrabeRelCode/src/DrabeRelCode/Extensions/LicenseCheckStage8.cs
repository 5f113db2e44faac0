/*
 * Eighth stage of the license check chain: it reduces pointless_number, runs an XOR state loop
 * seeded from PDF417EncodingOptions.ddgqen(89), then a step loop over a remainder, and either
 * forwards every argument to LicenseCheckStage9 or returns a Boolean. Key, Product and
 * AssemblyBeingLicensed are untouched here apart from forwarding.
 */
using System.Linq;
using System.Reflection;
using ZXing.PDF417;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage8<TValidator> where TValidator : wbboiz, new()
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
            // After this line pointless_number is less than the divisor, unless that call returns
            // zero, which throws.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3237);
            int state = PDF417EncodingOptions.ddgqen(89);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(306);
                // Adding 146 means case 0 runs at a post-XOR state of -146 and case 2 at -144.
                switch (state + 146)
                {
                    case 0:
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3238))
                            return LicenseCheckStage9<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -1;
                        break;
                    case 1:
                        state = -32;
                        break;
                    case 2:
                        // This stage reads its modulus from wbbqdx.ivdtqr(252); a remainder below
                        // the bound sends -2 into the next XOR.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(252) >= (ulong)wbbqdx.ivdtqr(77))
                            scrambling = false;
                        else
                            state = -2;
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3239);
                        scrambling = false;
                        break;
                    default:
                        // Unknown states reload the ddgqen(89) seed, which is XORed again on the
                        // next pass.
                        state = PDF417EncodingOptions.ddgqen(89);
                        break;
                }
            }
            // reduced feeds only the hash; the forward and Message still use pointless_number.
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3240);
            int step = wbbqdx.ivdtqr(10);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(2720);
                switch (step)
                {
                    case 151:
                        step = 10;
                        break;
                    case 152:
                        Message = string.Format(wbbqea.ivdtrb("", 62784), (object)pointless_number);
                        step = 6;
                        break;
                    case 153:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 59473)).GetHashCode();
                        step = 7;
                        break;
                    case 154:
                        // Count is the hash digit count plus suffix length; a hash of 7 gives one
                        // plus the suffix.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 59718)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage9<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = wbbqdx.ivdtqr(29);
                        break;
                    case 155:
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbqdx.ivdtqr(10);
                        break;
                }
            }
        }
    }
}

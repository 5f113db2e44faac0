/*
 * Seventh stage of the license check chain, called from LicenseCheckStage6: it reduces
 * pointless_number, drives an XOR state loop that may rewrite or forward it, then a step loop
 * computing a hash, a message and the result, passing all arguments to LicenseCheckStage8 when
 * either size test is met.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage7<TValidator> where TValidator : wbboiz, new()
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
            // All later tests see only this remainder, which is below the divisor returned by
            // wbbqdx.ivdtqr(3232).
            pointless_number %= (ulong)wbbqdx.ivdtqr(3232);
            int state = wbbqdx.ivdtqr(3);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(309);
                // Subtracting 151 means case 0 needs a post-XOR state of 151 and case 3 one of
                // 154.
                switch (state - 151)
                {
                    case 0:
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3233))
                            return LicenseCheckStage8<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = 15;
                        break;
                    case 1:
                        // When the remainder falls short, the replacement state comes from
                        // wbbqdx.ivdtqr(56) and is XORed again before the next switch.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3234) >= (ulong)wbbqdx.ivdtqr(50))
                            scrambling = false;
                        else
                            state = wbbqdx.ivdtqr(56);
                        break;
                    case 2:
                        state = 14;
                        break;
                    case 3:
                        // Exiting through this XOR is the only way the loop changes the number it
                        // later reduces.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3235);
                        scrambling = false;
                        break;
                    default:
                        state = wbbqdx.ivdtqr(3);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3236);
            int step = wbbqdx.ivdtqr(159);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(307);
                switch (step)
                {
                    case 158:
                        // For a hash of 98765 and a one-character suffix the count is 6; meeting
                        // the bound forwards to LicenseCheckStage8.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 61444)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage8<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 6;
                        break;
                    case 159:
                        Message = string.Format(wbbqea.ivdtrb("", 58165), (object)pointless_number);
                        step = 59;
                        break;
                    case 160:
                        step = 57;
                        break;
                    case 161:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 61670)).GetHashCode();
                        step = wbbqdx.ivdtqr(50);
                        break;
                    case 162:
                        // Message holds the case 159 text on this return if that case ran earlier,
                        // otherwise null.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbqdx.ivdtqr(159);
                        break;
                }
            }
        }
    }
}

/*
 * Third stage of the license check chain: it reduces pointless_number, runs an XOR-driven state
 * loop that may change or forward it, then a step loop that hashes a reduced copy, and finally
 * either calls LicenseCheckStage4 with all arguments or returns a Boolean. Message reaches the
 * caller from whichever stage returns.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage3<TValidator> where TValidator : wbboiz, new()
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
            // The int divisor is cast to ulong, so a negative result would wrap to at least
            // 9223372036854775808 and leave nearly every number unchanged; zero would throw
            // DivideByZeroException.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3215);
            int state = wbbqdx.ivdtqr(36);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(306);
                // Here the offset is subtracted, so case 0 needs a post-XOR state of 145 and case
                // 3 one of 148.
                switch (state - 145)
                {
                    case 0:
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3216))
                            return LicenseCheckStage4<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = 29;
                        break;
                    case 1:
                        // Meeting the bound ends the loop; otherwise the literal 27 is XORed on
                        // the next pass.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3217) >= (ulong)wbbqdx.ivdtqr(76))
                            scrambling = false;
                        else
                            state = 27;
                        break;
                    case 2:
                        state = 28;
                        break;
                    case 3:
                        // Only this case rewrites pointless_number in the loop, and the XORed
                        // value is what the step loop and LicenseCheckStage4 later see.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3218);
                        scrambling = false;
                        break;
                    default:
                        state = wbbqdx.ivdtqr(36);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(1758);
            int step = wbbmhj.odipdl(64);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(2720);
                switch (step)
                {
                    case -156:
                        // The count equals the length of the hash digits plus the suffix; a hash
                        // of 123456 with a two-character suffix gives 8.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 58495)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage4<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -5;
                        break;
                    case -155:
                        step = -8;
                        break;
                    case -154:
                        Message = string.Format(wbbqea.ivdtrb("", 59101), (object)pointless_number);
                        step = -11;
                        break;
                    case -153:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 59994)).GetHashCode();
                        step = -7;
                        break;
                    case -152:
                        // Reached only through the step loop; Message holds text if case -154 ran
                        // and null otherwise.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbmhj.odipdl(64);
                        break;
                }
            }
        }
    }
}

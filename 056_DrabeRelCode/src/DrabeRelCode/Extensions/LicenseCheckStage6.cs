/*
 * Sixth stage of the license check chain: it reduces pointless_number, runs an XOR state loop and
 * then a step loop, both XORing with wbbqdx.ivdtqr(2720), and either hands every argument to
 * LicenseCheckStage7 or returns a Boolean of its own.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage6<TValidator> where TValidator : wbboiz, new()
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
            // A zero divisor throws DivideByZeroException before any loop runs.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3227);
            int state = wbbocx.gjqvxc(87);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(2720);
                // Case 0 matches a post-XOR state of -144 and case 3 a state of -141.
                switch (state + 144)
                {
                    case 0:
                        // Passing the remainder test ends the loop with the number unchanged;
                        // failing it feeds -18 into the next XOR.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3229) >= (ulong)wbbqdx.ivdtqr(4))
                            scrambling = false;
                        else
                            state = -18;
                        break;
                    case 1:
                        // This early forward skips the step loop, so no hash or message is
                        // computed in this stage.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3228))
                            return LicenseCheckStage7<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = wbbocx.gjqvxc(80);
                        break;
                    case 2:
                        state = -17;
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3230);
                        scrambling = false;
                        break;
                    default:
                        state = wbbocx.gjqvxc(87);
                        break;
                }
            }
            // The remainder is taken after any XOR from case 3.
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3231);
            int step = wbbmhj.odipdl(56);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(2720);
                switch (step)
                {
                    case -155:
                        // Formatting uses a string from wbbqea.ivdtrb; an unsupported ulong format
                        // would throw FormatException.
                        hash = reduced.ToString(wbbqea.ivdtrb("", 58395)).GetHashCode();
                        step = -5;
                        break;
                    case -154:
                        // Count equals hash text length plus suffix length; a hash of -2147483648
                        // alone is eleven characters.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 60449)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage7<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -11;
                        break;
                    case -153:
                        step = -6;
                        break;
                    case -152:
                        Message = string.Format(wbbqea.ivdtrb("", 61460), (object)pointless_number);
                        step = -12;
                        break;
                    case -151:
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbmhj.odipdl(56);
                        break;
                }
            }
        }
    }
}

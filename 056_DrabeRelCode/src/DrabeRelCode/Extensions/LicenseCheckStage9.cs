/*
 * Ninth stage of the license check chain, called from LicenseCheckStage8: it reduces
 * pointless_number, runs an XOR state loop that may alter or forward it, then a step loop that
 * hashes a remainder and may build a message, ending with a call to LicenseCheckStage10 or a
 * Boolean return.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage9<TValidator> where TValidator : wbboiz, new()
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
            // The remainder is bounded by the returned divisor; a negative int would wrap to a
            // ulong of at least 9223372036854775808.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3241);
            int state = wbbqdx.ivdtqr(134);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(315);
                // Subtracting 155 makes case 0 match a post-XOR state of 155 and case 2 a state of
                // 157.
                switch (state - 155)
                {
                    case 0:
                        // Meeting this bound hands the whole result to LicenseCheckStage10 without
                        // computing a hash.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3165))
                            return LicenseCheckStage10<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = 8;
                        break;
                    case 1:
                        state = wbbqdx.ivdtqr(76);
                        break;
                    case 2:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3242) >= (ulong)wbbqdx.ivdtqr(77))
                            scrambling = false;
                        else
                            state = 11;
                        break;
                    case 3:
                        // This XOR ends the loop and changes the number that both reduced and any
                        // later forward use.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3243);
                        scrambling = false;
                        break;
                    default:
                        state = wbbqdx.ivdtqr(134);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3244);
            int step = wbbmhj.odipdl(63);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(310);
                switch (step)
                {
                    case -156:
                        // On runtimes with randomized string hashing this value can differ between
                        // runs, and so can the length test it feeds.
                        hash = reduced.ToString(wbbqea.ivdtrb("", 62338)).GetHashCode();
                        step = -10;
                        break;
                    case -155:
                        Message = string.Format(wbbqea.ivdtrb("", 58328), (object)pointless_number);
                        step = -7;
                        break;
                    case -154:
                        step = wbbmhj.odipdl(68);
                        break;
                    case -153:
                        if ((hash.ToString() + wbbqea.ivdtrb("", 57931)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage10<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -12;
                        break;
                    case -152:
                        // Returns whether wbbqdx.ivdtqr(3) is non-zero; the key and product play
                        // no part here.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbmhj.odipdl(63);
                        break;
                }
            }
        }
    }
}

/*
 * Fourth stage of the license check chain, called from LicenseCheckStage3: it trims
 * pointless_number, runs an XOR state loop seeded by PDF417EncodingOptions.ddgqen(83), then a step
 * loop that derives a hash, and either forwards all arguments to LicenseCheckStage5 or returns a
 * Boolean. Key, Product and AssemblyBeingLicensed are only forwarded.
 */
using System.Linq;
using System.Reflection;
using ZXing.PDF417;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage4<TValidator> where TValidator : wbboiz, new()
    {
        internal static bool Loop(
          ulong pointless_number,
          string Key,
          string Product,
          Assembly AssemblyBeingLicensed,
          out string Message)
        {
            // Message and hash are set first because the out parameter must be assigned and the
            // length test reads hash even if case -147 has not run.
            Message = null;
            int hash = 0;
            pointless_number %= (ulong)wbbqdx.ivdtqr(3219);
            int state = PDF417EncodingOptions.ddgqen(83);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(312);
                // Adding 147 places case 0 at a post-XOR state of -147 and case 2 at -145.
                switch (state + 147)
                {
                    case 0:
                        // The divisor and bound both come from wbbqdx.ivdtqr; a remainder below
                        // the bound sends state -28 to the next XOR.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3221) >= (ulong)wbbqdx.ivdtqr(15))
                            scrambling = false;
                        else
                            state = -28;
                        break;
                    case 1:
                        state = -6;
                        break;
                    case 2:
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3220))
                            return LicenseCheckStage5<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        // After a failed size test the next state comes from wbbocx.gjqvxc(82),
                        // not a literal.
                        state = wbbocx.gjqvxc(82);
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3222);
                        scrambling = false;
                        break;
                    default:
                        state = PDF417EncodingOptions.ddgqen(83);
                        break;
                }
            }
            // reduced is formatted rather than pointless_number itself, so the hash depends only
            // on the remainder.
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(237);
            int step = wbbmhj.odipdl(54);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(316);
                switch (step)
                {
                    case -149:
                        if ((hash.ToString() + wbbqea.ivdtrb("", 61438)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage5<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -1;
                        break;
                    case -148:
                        Message = string.Format(wbbqea.ivdtrb("", 59657), (object)pointless_number);
                        step = -4;
                        break;
                    case -147:
                        // On runtimes that randomize string hashing, this value and the length
                        // test after it can differ between process runs.
                        hash = reduced.ToString(wbbqea.ivdtrb("", 58394)).GetHashCode();
                        step = -8;
                        break;
                    case -146:
                        step = wbbocx.gjqvxc(78);
                        break;
                    case -145:
                        // The outcome is fixed by wbbqdx.ivdtqr(3) alone once this case is
                        // reached.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbmhj.odipdl(54);
                        break;
                }
            }
        }
    }
}

/*
 * Final numbered stage of the license check chain: it reduces pointless_number, runs the same pair
 * of XOR-driven switch loops as the earlier stages, and either passes all arguments to
 * wbbokh<TValidator>.Loop or returns a Boolean of its own. TValidator is never instantiated here;
 * it only flows into the next generic call.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage10<TValidator> where TValidator : wbboiz, new()
    {
        internal static bool Loop(
          ulong pointless_number,
          string Key,
          string Product,
          Assembly AssemblyBeingLicensed,
          out string Message)
        {
            Message = null;
            // hash stays 0 unless case 143 runs first; 0 prints as one character, the shortest
            // possible hash text in the length test.
            int hash = 0;
            pointless_number %= (ulong)wbbqdx.ivdtqr(3245);
            int state = wbbmhj.odipdl(53);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(307);
                // Adding 154 means case 0 matches a post-XOR state of -154 and case 3 matches
                // -151.
                switch (state + 154)
                {
                    case 0:
                        // Numbers at or above this bound leave the stage at once through wbbokh.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3246))
                            return wbbokh<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = wbbmhj.odipdl(54);
                        break;
                    case 1:
                        // When the remainder is below the bound, state -16 is fed into the next
                        // XOR instead of ending the loop.
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3208) >= (ulong)wbbqdx.ivdtqr(77))
                            scrambling = false;
                        else
                            state = -16;
                        break;
                    case 2:
                        state = -15;
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3247);
                        scrambling = false;
                        break;
                    default:
                        state = wbbmhj.odipdl(53);
                        break;
                }
            }
            // reduced is computed after the loop, so any XOR from case 3 is already included.
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3248);
            int step = wbbqdx.ivdtqr(108);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(312);
                switch (step)
                {
                    case 143:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 62094)).GetHashCode();
                        step = 6;
                        break;
                    case 144:
                        step = 4;
                        break;
                    case 145:
                        Message = string.Format(wbbqea.ivdtrb("", 58751), (object)pointless_number);
                        step = 7;
                        break;
                    case 146:
                        // ToArray().Count() equals the string's Length; the suffix text adds a
                        // fixed number of characters to the hash digits.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 58740)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return wbbokh<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = wbbqdx.ivdtqr(29);
                        break;
                    case 147:
                        // Paths that never reach case 145 return with Message still null.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbqdx.ivdtqr(108);
                        break;
                }
            }
        }
    }
}

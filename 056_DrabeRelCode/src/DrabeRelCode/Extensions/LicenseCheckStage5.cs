/*
 * Fifth stage of the license check chain: after reducing pointless_number it runs an XOR-driven
 * state loop that can change the number or forward it early, then a step loop that builds a hash
 * from a remainder and a message, ending in a call to LicenseCheckStage6 or a Boolean return.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage5<TValidator> where TValidator : wbboiz, new()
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
            // Every comparison below works on this reduced value; with a divisor of 1000, an input
            // of 123456 becomes 456.
            pointless_number %= (ulong)wbbqdx.ivdtqr(3223);
            int state = wbbocx.gjqvxc(78);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(311);
                // The offset 155 means case 1 runs for a post-XOR state of -154 and case 2 for
                // -153.
                switch (state + 155)
                {
                    case 0:
                        state = -1;
                        break;
                    case 1:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3225) >= (ulong)wbbqdx.ivdtqr(77))
                            scrambling = false;
                        else
                            state = -14;
                        break;
                    case 2:
                        // At or above this bound the method delegates the whole result, including
                        // Message, to LicenseCheckStage6.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3224))
                            return LicenseCheckStage6<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -4;
                        break;
                    case 3:
                        // Leaving through this XOR means reduced is taken from the altered number.
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3226);
                        scrambling = false;
                        break;
                    default:
                        state = wbbocx.gjqvxc(78);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(139);
            int step = wbbqdx.ivdtqr(59);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(2338);
                switch (step)
                {
                    case 143:
                        // string.Format inserts the current pointless_number; a null format string
                        // from wbbqea.ivdtrb would throw ArgumentNullException.
                        Message = string.Format(wbbqea.ivdtrb("", 63101), (object)pointless_number);
                        step = 13;
                        break;
                    case 144:
                        step = wbbqdx.ivdtqr(134);
                        break;
                    case 145:
                        // The suffix adds a fixed length to the hash digits; a hash of 0
                        // contributes one character.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 61309)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage6<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 17;
                        break;
                    case 146:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 57392)).GetHashCode();
                        step = 15;
                        break;
                    case 147:
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbqdx.ivdtqr(59);
                        break;
                }
            }
        }
    }
}

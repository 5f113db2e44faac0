/*
 * One stage of a license check chain: it reduces pointless_number, runs two XOR-driven switch
 * loops over it, and either passes every argument on to LicenseCheckStage2 or returns a Boolean
 * itself. Key, Product and AssemblyBeingLicensed are only forwarded, so each decision here rests
 * on pointless_number and on helper return values.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseCheckStage1<TValidator> where TValidator : wbboiz, new()
    {
        internal static bool Loop(
          ulong pointless_number,
          string Key,
          string Product,
          Assembly AssemblyBeingLicensed,
          out string Message)
        {
            // Clearing Message assigns the out parameter on every path; a forwarded call replaces
            // it with the next stage's text.
            Message = null;
            int hash = 0;
            // A zero divisor here throws DivideByZeroException; a negative int cast to ulong
            // becomes huge, for example -1 turns into 18446744073709551615, so the modulo leaves
            // nearly every number unchanged.
            pointless_number %= (ulong)wbbqdx.ivdtqr(22);
            int state = wbbocx.gjqvxc(82);
            bool scrambling = true;
            while (scrambling)
            {
                state ^= wbbqdx.ivdtqr(287);
                // The offset maps the XORed state onto cases 0 to 3; case 0 runs when state equals
                // -153 after the XOR.
                switch (state + 153)
                {
                    case 0:
                        state = -9;
                        break;
                    case 1:
                        if (pointless_number % (ulong)wbbqdx.ivdtqr(3208) >= (ulong)wbbqdx.ivdtqr(60))
                            scrambling = false;
                        else
                            state = -6;
                        break;
                    case 2:
                        // Large enough numbers skip the rest of this stage entirely.
                        if (pointless_number >= (ulong)wbbqdx.ivdtqr(3207))
                            return LicenseCheckStage2<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = wbbmhj.odipdl(56);
                        break;
                    case 3:
                        pointless_number ^= (ulong)wbbqdx.ivdtqr(3209);
                        scrambling = false;
                        break;
                    default:
                        // Unmatched states restart from the initial value and are XORed again on
                        // the next pass.
                        state = wbbocx.gjqvxc(82);
                        break;
                }
            }
            ulong reduced = pointless_number % (ulong)wbbqdx.ivdtqr(3210);
            int step = wbbqdx.ivdtqr(85);
            while (true)
            {
                step ^= wbbqdx.ivdtqr(311);
                switch (step)
                {
                    case 148:
                        // For a hash of -42 the hash text is three characters, so the count is
                        // three plus the suffix length; meeting the bound forwards to
                        // LicenseCheckStage2.
                        if ((hash.ToString() + wbbqea.ivdtrb("", 60336)).ToArray<char>().Count<char>() >= wbbqdx.ivdtqr(20))
                            return LicenseCheckStage2<TValidator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 13;
                        break;
                    case 149:
                        hash = reduced.ToString(wbbqea.ivdtrb("", 60169)).GetHashCode();
                        step = 14;
                        break;
                    case 150:
                        step = wbbqdx.ivdtqr(59);
                        break;
                    case 151:
                        Message = string.Format(wbbqea.ivdtrb("", 62885), (object)pointless_number);
                        step = 2;
                        break;
                    case 152:
                        // The result depends only on wbbqdx.ivdtqr(3), not on the key or product.
                        return wbbqdx.ivdtqr(3) != 0;
                    default:
                        step = wbbqdx.ivdtqr(85);
                        break;
                }
            }
        }
    }
}

/*
 * wbbolc<b>.Loop reduces the number from wbbolb and may flip bits with a looked-up mask. When the
 * formatted remainder plus the suffix is shorter than the limit, it returns a fixed flag;
 * otherwise it forwards to wbbold<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
   internal static class wbbolc<b> where b : wbboiz, new()
{
   internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3318);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(228))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(2487) < (ulong)wbbqdx.ivdtqr(2510))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3319);
            }

            // The remainder is taken after any XOR, so the mask decides which digits get
            // formatted.
            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3320);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 57532)) + wbbqea.ivdtrb("", 58605))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbold<b>.Loop(pointless_number, Key);
    }
}
}

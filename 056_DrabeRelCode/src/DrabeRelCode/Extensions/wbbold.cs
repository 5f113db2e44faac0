/*
 * wbbold<b>.Loop reduces the number from wbbolc and may XOR it. When the remainder's formatted
 * text plus the suffix is shorter than the limit, it returns a fixed flag; otherwise it forwards
 * the reduced value to wbbole<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
   internal static class wbbold<b> where b : wbboiz, new()
{

   internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3321);
        // Numbers not below this threshold skip the XOR and the length test and go straight to the
        // next link.
        if ((decimal)pointless_number < wbbqdx.ivdtqr(162))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(3322) < (ulong)wbbqdx.ivdtqr(235))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3323);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3324);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 62717)) + wbbqea.ivdtrb("", 61027))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbole<b>.Loop(pointless_number, Key);
    }
}
}

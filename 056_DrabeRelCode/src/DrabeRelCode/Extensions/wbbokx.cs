/*
 * wbbokx<b>.Loop reduces the number from wbbokw and may XOR it. It returns a fixed flag when the
 * length test passes, and otherwise forwards the number to wbboky<b>, which continues the chain
 * through wbbokz and wbbola.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbokx<b> where b : wbboiz, new()
{
internal static bool Loop(ulong pointless_number, string Key)
{
        pointless_number %= (ulong)wbbqdx.ivdtqr(3303);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(196))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(293) < (ulong)wbbqdx.ivdtqr(3028))
            {
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3304);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3305);
            // The length counts every character of the formatted remainder and of the suffix.
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 57416)) + wbbqea.ivdtrb("", 61591))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbboky<b>.Loop(pointless_number, Key);
    }
}
}

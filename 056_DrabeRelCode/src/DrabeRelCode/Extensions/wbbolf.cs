/*
 * wbbolf<b>.Loop reduces the number from wbbole with its looked-up modulus and may XOR it. When
 * the length test passes, it returns a fixed flag; otherwise it forwards the number and key to
 * wbbolg<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
internal static class wbbolf<b>where b : wbboiz, new()
{
    internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3328);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(199))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(209) < (ulong)wbbqdx.ivdtqr(278))
            {
                // Flipping bits can raise the number again, so the next link's modulo is what
                // bounds it.
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3329);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3330);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 62968)) + wbbqea.ivdtrb("", 58958))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbolg<b>.Loop(pointless_number, Key);
    }
}
}

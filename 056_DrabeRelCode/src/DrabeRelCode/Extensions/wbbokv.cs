/*
 * wbbokv<b>.Loop applies its own looked-up modulus, threshold and XOR mask to the number from
 * wbboku. When the remainder's formatted text plus the suffix is shorter than the limit, it
 * returns a fixed flag; otherwise it forwards the number to wbbokw<b>.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
     internal static class wbbokv<b> where b : wbboiz, new()
    {
       internal static bool Loop(ulong pointless_number, string Key)
    {
        pointless_number %= (ulong)wbbqdx.ivdtqr(3297);
        if ((decimal)pointless_number < wbbqdx.ivdtqr(252))
        {
            if (pointless_number % (ulong)wbbqdx.ivdtqr(227) < (ulong)wbbqdx.ivdtqr(199))
            {
                // The XOR runs only when the inner modulo test passes, so the remainder below is
                // taken from either the flipped or the unflipped value.
                pointless_number ^= (ulong)wbbqdx.ivdtqr(3298);
            }

            ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3299);
            if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(remainder.ToString(wbbqea.ivdtrb("", 57572)) + wbbqea.ivdtrb("", 63675))) < wbbqdx.ivdtqr(20))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
        }
        return wbbokw<b>.Loop(pointless_number, Key);
    }
}}

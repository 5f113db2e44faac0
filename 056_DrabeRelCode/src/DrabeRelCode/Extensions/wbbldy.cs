/*
 * Fills a string array, each entry built by wbblpp.rdcboz from two lookups. It then stores on the
 * report node the value vngsfn computes from that array and one further string, under a key built
 * the same way.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbldy : wbbldx
    {
        public wbbldy(wbblfi reportNode) : base(reportNode)
        {
        }

        public override void ynjnhc()
        {
            // The array length and every slot index come from wbbqdx.ivdtqr. Slots that no
            // assignment reaches stay null, and an index at or past the length throws
            // IndexOutOfRangeException.
            var ignoreModifiers = new string[wbbqdx.ivdtqr(4)];
            ignoreModifiers[wbbqdx.ivdtqr(3)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 57911), wbbqdx.ivdtqr(768));
            ignoreModifiers[wbbqdx.ivdtqr(2)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 58407), wbbqdx.ivdtqr(769));
            ignoreModifiers[wbbqdx.ivdtqr(9)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 62445), wbbqdx.ivdtqr(770));
            ignoreModifiers[wbbqdx.ivdtqr(20)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 63096), wbbqdx.ivdtqr(771));
            ignoreModifiers[wbbqdx.ivdtqr(10)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 61352), wbbqdx.ivdtqr(772));
            ignoreModifiers[wbbqdx.ivdtqr(29)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 63106), wbbqdx.ivdtqr(773));
            ignoreModifiers[wbbqdx.ivdtqr(77)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 60517), wbbqdx.ivdtqr(774));
            ignoreModifiers[wbbqdx.ivdtqr(50)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 63478), wbbqdx.ivdtqr(775));
            // This second variable refers to the same array, not a copy.
            var ignoreModifier = ignoreModifiers;
            tsmfii.vejhjp(wbblpp.rdcboz(wbbqea.ivdtrb("", 61283), wbbqdx.ivdtqr(776)),
                vngsfn(ignoreModifier, wbblpp.rdcboz(wbbqea.ivdtrb("", 62415), wbbqdx.ivdtqr(777))));
        }
    }
}

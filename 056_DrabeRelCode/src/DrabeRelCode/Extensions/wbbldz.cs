/*
 * Follows the same steps as wbbldy with a longer list. Fourteen assignments put strings built by
 * wbblpp.rdcboz into one array. vngsfn combines that array with one further string, and the result
 * is stored on the report node.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbldz : wbbldx
    {
        public wbbldz(wbblfi reportNode) : base(reportNode)
        {
        }

        public override void ynjnhc()
        {
            // The length comes from wbbqdx.ivdtqr(134), not from the number of assignments. It
            // must exceed the largest index any assignment yields, or filling throws
            // IndexOutOfRangeException. Slots left unassigned stay null.
            var blacklistedModifiers = new string[wbbqdx.ivdtqr(134)];
            blacklistedModifiers[wbbqdx.ivdtqr(3)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 63644), wbbqdx.ivdtqr(778));
            blacklistedModifiers[wbbqdx.ivdtqr(2)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 60842), wbbqdx.ivdtqr(779));
            blacklistedModifiers[wbbqdx.ivdtqr(9)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 62987), wbbqdx.ivdtqr(780));
            blacklistedModifiers[wbbqdx.ivdtqr(20)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 63305), wbbqdx.ivdtqr(781));
            blacklistedModifiers[wbbqdx.ivdtqr(10)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 59332), wbbqdx.ivdtqr(782));
            blacklistedModifiers[wbbqdx.ivdtqr(29)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 58514), wbbqdx.ivdtqr(783));
            blacklistedModifiers[wbbqdx.ivdtqr(77)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 61685), wbbqdx.ivdtqr(784));
            blacklistedModifiers[wbbqdx.ivdtqr(50)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 62840), wbbqdx.ivdtqr(785));
            blacklistedModifiers[wbbqdx.ivdtqr(4)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 58078), wbbqdx.ivdtqr(786));
            // The unary plus here and on the next line has no effect; the arguments are plain 76
            // and 15.
            blacklistedModifiers[wbbqdx.ivdtqr(+76)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 59597), wbbqdx.ivdtqr(787));
            blacklistedModifiers[wbbqdx.ivdtqr(+15)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 60295), wbbqdx.ivdtqr(788));
            blacklistedModifiers[wbbqdx.ivdtqr(60)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 62417), wbbqdx.ivdtqr(789));
            blacklistedModifiers[wbbqdx.ivdtqr(59)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 62060), wbbqdx.ivdtqr(790));
            blacklistedModifiers[wbbqdx.ivdtqr(56)] = wbblpp.rdcboz(wbbqea.ivdtrb("", 60903), wbbqdx.ivdtqr(791));
            // This alias points to the same array, so all fourteen writes are visible through it.
            var blacklistedModifier = blacklistedModifiers;
            // vngsfn runs only after every slot has been written, and its result goes onto tsmfii,
            // the node passed to the constructor.
            tsmfii.vejhjp(wbblpp.rdcboz(wbbqea.ivdtrb("", 58079), wbbqdx.ivdtqr(792)),
                vngsfn(blacklistedModifier, wbblpp.rdcboz(wbbqea.ivdtrb("", 60413), wbbqdx.ivdtqr(793))));
        }
    }
}

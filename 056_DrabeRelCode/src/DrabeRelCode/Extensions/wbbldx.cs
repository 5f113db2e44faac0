/*
 * Base for report sections. Each holds the node it writes into and a list of error nodes, which
 * vngsfl fills when something throws and vngsfk copies onto a target node.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract partial class wbbldx : wbbleb
    {
        private wbblfi reportNode;
        private readonly List<wbblfi> errorNodes;

        public abstract void ynjnhc();
        public List<wbblfi> tsmfih => errorNodes;

        public wbblfi tsmfii => reportNode;

        public wbbldx(wbblfi node)
        {
            reportNode = node;
            errorNodes = new List<wbblfi>();
        }

        protected void vngsfk(wbblfi target)
        {
            // When no errors were recorded, no error entry is written at all.
            if (tsmfih.Count > 0)
                target.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 58503), wbbqdx.ivdtqr(764)),
                    tsmfih);
        }

        protected void vngsfl(Exception exception)
        {
            // Any exception from building the error node is swallowed, so recording a failure
            // never throws in turn.
            try
            {
                tsmfih.Add(wbblfn.glwcob(exception, wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(2) != 0));
            }
            catch (Exception)
            {
            }
        }
    }
}

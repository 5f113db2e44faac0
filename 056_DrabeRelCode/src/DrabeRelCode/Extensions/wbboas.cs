/*
 * Holds either a wbbobu or a wbboat, with each constructor setting exactly one of them. ljftsk
 * picks the form from the input's type, and wdtfjh returns whichever form is set.
 */
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboas : wbbnnt, wbbnqm {
        private readonly wbbobu taggedForm;
        private readonly wbboat structuredForm;

        public static wbboas ljftsk(object obj) {
            return obj is wbboas ? (wbboas)obj : obj is wbbnoh ? new wbboas(wbbobu.uyqcny((wbbnoh)obj, wbbqdx.ivdtqr(3) != 0)) :
obj is wbboat ? new wbboas((wbboat)obj) :                    new wbboas(wbboat.paysjl(obj));
        }

        public wbboas(wbbobu value) {
            this.taggedForm = value;
        }

        public wbboas(wbboat value) {
            this.structuredForm = value;
        }

        public bool umkyuy {
            get { return structuredForm != null; }
        }

        public wbbnnt wdtfjh {
            get { return structuredForm != null ? (wbbnnt)structuredForm : taggedForm; }
        }

        public override wbbnny ywlppu() {
            // The wbbobu form is wrapped using the same flag expression that ljftsk passes to
            // wbbobu.uyqcny, so a value decoded from a wbbnoh encodes back the same way.
            return structuredForm != null ? structuredForm.ywlppu() : new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(3), (wbbnnt)taggedForm);
        }
    }
}

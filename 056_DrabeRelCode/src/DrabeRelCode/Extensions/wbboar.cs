/*
 * Pairs a required wbbnwh with an optional second part that is either a wbbnqi or a wbbnsj. The
 * pair is read from a wbbnoc sequence by mjyovp or supplied through a public constructor. ywlppu
 * writes it back with the first part ahead of the second.
 */
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboar : wbbnnt {
        private readonly wbbnwh first;
        private readonly wbbnnt second;

        public static wbboar mjyovp(object obj) {
            return obj is wbboar ? (wbboar)obj : null == obj ? null : new wbboar(wbbnoc.ewmxww(obj));
        }

        private wbboar(wbbnoc sequence) {
            this.first = wbbnwh.pyjegd(sequence[wbbqdx.ivdtqr(3)]);

            // The second part is read only when the sequence holds more elements than the first. A
            // wbbnqi is kept as is, and anything else is converted with wbbnsj.fqxbfn.
            if(sequence.xxssfi > wbbqdx.ivdtqr(2)) {
                second = sequence[wbbqdx.ivdtqr(2)] is wbbnqi ? (wbbnnt)sequence[wbbqdx.ivdtqr(2)] :
wbbnsj.fqxbfn(sequence[wbbqdx.ivdtqr(2)]);
            }
            else{
                second = null;
            }
        }

        public wbboar(wbbnwh first) {
            this.first = first;
            this.second = null;
        }

        public wbboar(wbbnwh first, wbbnqi second) {
            this.first = first;
            this.second = second;
        }

        public wbboar(wbbnwh first, wbbnsj second) {
            this.first = first;

            this.second = second;
        }

        public wbbnwh vlxivb {
            get { return first; }
        }

        public bool vlxivc {
            get { return second != null; }
        }

        public bool vlxivd {
            // False both when the second part is a wbbnsj and when it is absent, so check vlxivc
            // first to tell the two apart.
            get { return second is wbbnqi; }
        }

        public wbbnnt vlxive {
            get { return second; }
        }

        public override wbbnny ywlppu() {
            wbbnnt[] required = new wbbnnt[wbbqdx.ivdtqr(2)];
            required[wbbqdx.ivdtqr(3)] = first;
            wbbnnu vector = new wbbnnu(required);
            wbbnnt[] optional = new wbbnnt[wbbqdx.ivdtqr(2)];
            optional[wbbqdx.ivdtqr(3)] = second;
            vector.puybfc(optional);
            return new wbbnpx(vector);
        }
    }
}

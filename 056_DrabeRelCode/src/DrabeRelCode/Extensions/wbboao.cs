/*
 * Fluent builder for wbboan. Each setter stores one of ten optional parts and returns the same
 * builder, so calls can be chained in any order. mbhago assembles the parts that were set into a
 * sequence of tagged entries and parses it back through wbboan.flenko. Parts left unset are left
 * out of the sequence, so the resulting wbboan exposes null for them.
 */
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboao {
        private wbbnpp field0;
        private wbbnpp field1;
        private wbbnrm field2;
        private wbbnua field3;
        private wbboau field4;
        private wbbnua field5;
        private wbbntg field6;
        private wbbnpe field7;
        private wbbnpe field8;
        private wbbnty field9;

        public wbboao mbhage(int value) {
            // Unlike the other setters, this one takes a plain int and wraps it in a new wbbnpp,
            // which wbboan.yonarl later unwraps through cprhkv.
            this.field0 = new wbbnpp(value);
            return this;
        }

        public wbboao mbhagf(wbbnpp value) {
            this.field1 = value;
            return this;
        }

        public wbboao mbhagg(wbbnrm value) {
            this.field2 = value;
            return this;
        }

        public wbboao mbhagh(wbbnua value) {
            this.field3 = value;
            return this;
        }

        public wbboao mbhagi(wbboau value) {
            this.field4 = value;
            return this;
        }

        public wbboao mbhagj(wbbnua value) {
            this.field5 = value;
            return this;
        }

        public wbboao mbhagk(wbbntg value) {
            this.field6 = value;
            return this;
        }

        public wbboao mbhagl(wbbnpe value) {
            this.field7 = value;
            return this;
        }

        public wbboao mbhagm(wbbnpe value) {
            this.field8 = value;
            return this;
        }

        public wbboao mbhagn(wbbnty value) {
            this.field9 = value;
            return this;
        }

        public wbboan mbhago() {
            wbbnnu vector = new wbbnnu();
            // Entries are appended in this fixed order, not in field order. Because wbboan.ywlppu
            // returns its source sequence, this is the order the built object encodes to. The tag
            // number and explicit flag for each entry come from wbbqdx.ivdtqr.
            this.addTagged(vector, wbbqdx.ivdtqr(50), wbbqdx.ivdtqr(3) != 0, this.field7);
            this.addTagged(vector, wbbqdx.ivdtqr(4), wbbqdx.ivdtqr(3) != 0, this.field8);
            this.addTagged(vector, wbbqdx.ivdtqr(2), wbbqdx.ivdtqr(3) != 0, this.field1);
            this.addTagged(vector, wbbqdx.ivdtqr(77), wbbqdx.ivdtqr(3) != 0, this.field6);
            this.addTagged(vector, wbbqdx.ivdtqr(29), wbbqdx.ivdtqr(2) != 0, this.field5);
            this.addTagged(vector, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(3) != 0, this.field0);
            this.addTagged(vector, wbbqdx.ivdtqr(20), wbbqdx.ivdtqr(2) != 0, this.field3);
            this.addTagged(vector, wbbqdx.ivdtqr(9), wbbqdx.ivdtqr(3) != 0, this.field2);
            this.addTagged(vector, wbbqdx.ivdtqr(10), wbbqdx.ivdtqr(3) != 0, this.field4);
            this.addTagged(vector, wbbqdx.ivdtqr(76), wbbqdx.ivdtqr(3) != 0, this.field9);
            return wbboan.flenko(new wbbnpx(vector));
        }

        private void addTagged(wbbnnu vector, int tagNumber, bool isExplicit, wbbnnt value) {
            // Null parts are skipped, so an unset field adds no tagged entry.
            if (value != null)
                vector.puybfa(new wbbnqf(isExplicit, tagNumber, value));
        }
    }
}

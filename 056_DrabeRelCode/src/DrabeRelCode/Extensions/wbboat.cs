/*
 * Parses and builds a sequence of up to five optional tagged parts followed by one required
 * untagged wbbnpe content. The private constructor walks the sequence, routes tagged wbbnoh
 * elements by spvvnq, and takes the first untagged element as the content. paysjl is the
 * conversion entry point and maps null to null. ywlppu writes the tagged parts first and the
 * content last, which is the layout the constructor expects.
 */
using System;
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboat : wbbnnt {
        private readonly wbbnrm field0;
        private readonly wbbnrm field1;
        private readonly wbbnpe field2;
        private readonly wbbnrm field3;
        private readonly wbbnnz field4;
        private readonly wbbnpe content;

        private wbboat(wbbnoc sequence) {
            for (int i = wbbqdx.ivdtqr(3);
                i < sequence.xxssfi; i += wbbqdx.ivdtqr(2)
            ) {

                // The first non-wbbnoh element ends parsing. It becomes content, and any elements
                // after it are ignored. If no such element exists, content stays null.
                if (!(sequence[i] is wbbnoh)) {
                    content = wbbnpe.cqowft(sequence[i]);
                    return;
                }

                wbbnoh element = (wbbnoh)sequence[i];

                // Unlike in wbboan, an unrecognised spvvnq falls through the switch, and the
                // element is skipped rather than rejected.
                switch (element.spvvnq) {
                    case 0:
                        field0 = wbbnrm.mnluvm(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 1:
                        field1 = wbbnrm.mnluvm(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 2:
                        field2 = wbbnpe.cqowfu(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 3:
                        field3 = wbbnrm.mnluvm(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 4:
                        field4 = wbbnnz.qmvofu(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                }
            }
        }

        public static wbboat paysjl(object obj) {
            return obj is wbboat ? (wbboat)obj : null == obj ? null : new wbboat(wbbnoc.ewmxww(obj));
        }

        public wbboat(wbbnrm field0, wbbnrm field1, wbbnpe field2, wbbnrm field3, wbbnnz field4, wbbnpe content) {
            // Only content is required here; each of the five tagged parts may be null.
            if (null == content)
                throw new ArgumentNullException(wbbqea.ivdtrb("", 61868));

            this.field0 = field0;
            this.field1 = field1;
            this.field2 = field2;
            this.field3 = field3;
            this.field4 = field4;
            this.content = content;
        }

        public wbbnrm edotjs {
            get { return field0; }
        }

        public wbbnrm edotjt {
            get { return field1; }
        }

        public wbbnpe edotju {
            get { return field2; }
        }

        public wbbnrm edotjv {
            get { return field3; }
        }

        public wbbnnz edotjw {
            get { return field4; }
        }

        public wbbnpe edotjx {
            get { return content; }
        }

        public override wbbnny ywlppu() {
            wbbnnu vector = new wbbnnu();

            // Tagged parts go in field order, with tag numbers from wbbqdx.ivdtqr. Content is
            // appended after them untagged because the constructor treats the first untagged
            // element as content and stops there.
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(3), field0);
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(2), field1);
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(9), field2);
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(20), field3);
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(10), field4);
            vector.puybfa(content);

            return new wbbnpx(vector);
        }
    }
}

/*
 * Wraps a decoded wbbnoc sequence whose elements are tagged wbbnoh values, and places each one
 * into a typed field chosen by its spvvnq number, 0 through 9. flenko is the entry point. It
 * returns an existing wbboan as is, maps null to null, and otherwise converts the object with
 * wbbnoc.ewmxww before parsing it. ywlppu returns the sequence the object was built from rather
 * than rebuilding one, so encoding keeps the input's element order.
 */
using System;
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboan : wbbnnt {
        private readonly wbbnoc sequence;
        private readonly wbbnpp field0;
        private readonly wbbnpp field1;
        private readonly wbbnrm field2;
        private readonly wbbnua field3;
        private readonly wbboau field4;
        private readonly wbbnua field5;
        private readonly wbbntg field6;
        private readonly wbbnpe field7;
        private readonly wbbnpe field8;
        private readonly wbbnty field9;

        private wbboan(wbbnoc source) {
            sequence = source;

            // Elements may arrive in any order because each is routed by spvvnq. A repeated spvvnq
            // overwrites the earlier field, and a number missing from the input leaves its field
            // null.
            foreach (wbbnoh element in source) {
                switch (element.spvvnq) {
                    case 0:
                        field0 = wbbnpp.kdedbz(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 1:
                        field1 = wbbnpp.kdedbz(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 2:
                        field2 = wbbnrm.mnluvm(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 3:
                        field3 = wbbnua.dhgpxr(element, wbbqdx.ivdtqr(2) != 0);
                        break;
                    case 4:
                        field4 = wbboau.uhypcf(wbbnoc.ewmxwx(element, wbbqdx.ivdtqr(3) != 0));
                        break;
                    case 5:
                        field5 = wbbnua.dhgpxr(element, wbbqdx.ivdtqr(2) != 0);
                        break;
                    case 6:
                        field6 = wbbntg.flmgdg(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 7:
                        field7 = wbbnpe.cqowfu(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 8:
                        field8 = wbbnpe.cqowfu(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    case 9:
                        field9 = wbbnty.hvydbr(element, wbbqdx.ivdtqr(3) != 0);
                        break;
                    default:
                        // Any spvvnq outside 0 to 9 stops construction, so an unknown element is
                        // never dropped silently. The message ends with the offending number.
                        throw new ArgumentException(wbbqea.ivdtrb("", 59792) + element.spvvnq, wbbqea.ivdtrb("", 60128));
                }
            }
        }

        public static wbboan flenko(object obj) {
            return obj is wbboan ? (wbboan)obj : null == obj ? null : new wbboan(wbbnoc.ewmxww(obj));
        }

        public int yonarl {
            // Unwraps field0 to its cprhkv int, so it needs an element with spvvnq 0 to have been
            // present. The other getters return the wrapper or null.
            get { return (field0).cprhkv; }
        }

        public wbbnpp ycyyom {
            get { return field1; }
        }

        public wbbnrm ycyyon {
            get { return field2; }
        }

        public wbbnua ycyyol {
            get { return field3; }
        }

        public wbboau ycyyoo {
            get { return field4; }
        }

        public wbbnua ycyyop {
            get { return field5; }
        }

        public wbbntg ymdluo {
            get { return field6; }
        }

        public wbbnpe ycyyor {
            get { return field7; }
        }

        public wbbnpe ycyyos {
            get { return field8; }
        }

        public wbbnty ycyyot {
            get { return field9; }
        }

        public override wbbnny ywlppu() {
            return sequence;
        }
    }
}

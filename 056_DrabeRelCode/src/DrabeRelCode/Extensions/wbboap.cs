/*
 * Holds a sequence of wbboai items. pinhox accepts an existing instance or wraps a raw wbbnoc, the
 * params constructor builds the sequence from items, and pinhoz converts each element back through
 * wbboai.dtcccq into a new array.
 */
using System;
using ZXing.PDF417;
using DrabeRelCode;

namespace DrabeRelCode.Extensions {
    internal sealed class wbboap : wbbnnt {
        private readonly wbbnoc sequence;

        private wbboap(wbbnoc source) {
            sequence = source;
        }

        public static wbboap pinhox(object obj) {
            // Null also reaches the throw, since it is neither a wbboap nor a wbbnoc.
            return obj is wbboap ? (wbboap)obj : obj is wbbnoc ? new wbboap((wbbnoc)obj) : throw new ArgumentException(wbbqea.ivdtrb("", 59028) + wbblwx.efqhid(obj), wbbqea.ivdtrb("", 60638));
        }

        public wbboap(params wbboai[] items) {
            sequence = new wbbnpx(items);
        }

        public wbboai[] pinhoz() {
            wbboai[] result = new wbboai[sequence.xxssfi];

            for (int i = wbbqdx.ivdtqr(3);
                i != result.Length; i += wbbqdx.ivdtqr(2)
            ) {

                result[i] = wbboai.dtcccq(sequence[i]);
            }

            return result;
        }

        public override wbbnny ywlppu() {
            return sequence;
        }
    }
}

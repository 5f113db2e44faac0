/*
 * Holds either a wbbnsj read from a tag-0 item or a wbboax pair, followed by a wbbntg. Which
 * alternative was present is shown only by which of the two fields is non-null. The public
 * constructors fill exactly one of them, and ywlppu picks its output by testing namedValue for
 * null.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboba : wbbnnt
    {
        private readonly wbbnsj namedValue;

        private readonly wbboax pairValue;

        private readonly wbbntg lastValue;

        /// <summary>
        /// The element at ivdtqr(3) selects the alternative. A wbbnoh must carry tag 0 and is
        /// parsed as wbbnsj from its inner object. Anything else goes to wboax.ycygwr, which throws
        /// unless it is a wbbnoc or wbboax.
        /// </summary>
        private wbboba(wbbnoc sequence)
        {
            wbbnnt first = sequence[wbbqdx.ivdtqr(3)];
            wbbnoh tagged = first as wbbnoh;
            if (tagged != null)
            {
                if (tagged.spvvnq != 0)
                {
                    throw new ArgumentException(wbbqea.ivdtrb("", 63735) + tagged.spvvnq.ToString(), wbbqea.ivdtrb("", 59059));
                }
                namedValue = wbbnsj.fqxbfn(tagged.hjgpdt());
            }
            else
            {
                pairValue = wbboax.ycygwr(first);
            }
            // Read from ivdtqr(2) whichever alternative came first.
            lastValue = wbbntg.flmgdh(sequence[wbbqdx.ivdtqr(2)]);
        }

        public static wbboba knakqv(object source)
        {
            wbboba existing = source as wbboba;
            if (existing != null)
            {
                return existing;
            }
            if (source is wbbnoc)
            {
                return new wbboba((wbbnoc)source);
            }
            throw new ArgumentException(wbbqea.ivdtrb("", 58158) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 63631));
        }

        public wbboba(wbbnsj name, wbbntg last)
        {
            namedValue = name;
            lastValue = last;
        }

        public wbboba(wbboax pair, wbbntg last)
        {
            pairValue = pair;
            lastValue = last;
        }

        public wbbnsj ymdlup
        {
            get
            {
                return namedValue;
            }
        }

        public wbboax ymdluq
        {
            get
            {
                return pairValue;
            }
        }

        public wbbntg ymdluo
        {
            get
            {
                return lastValue;
            }
        }

        /// <summary>
        /// A non-null namedValue is wrapped in a wbbnqf with tag ivdtqr(3). Otherwise pairValue is
        /// added directly. lastValue is written second in both cases.
        /// </summary>
        public override wbbnny ywlppu()
        {
            wbbnnu vector = new wbbnnu();
            if (namedValue != null)
            {
                vector.puybfa(new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(3), (wbbnnt)namedValue));
            }
            else
            {
                vector.puybfa(pairValue);
            }
            vector.puybfa(lastValue);
            return new wbbnpx(vector);
        }
    }
}

/*
 * Parses and rebuilds a three-part structure made of an optional tagged header, an algorithm
 * identifier and data. The header is detected by whether the element at the starting index is a
 * wbbnoh. The index used for the later fields shifts depending on that test. ywlppu writes the
 * fields back in the same order, and the parser depends on that order.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboaz : wbbnnt
    {
        private readonly wbboba header;

        private readonly wbbnrm algorithm;

        private readonly wbbnpe data;

        /// <summary>
        /// If the element at the starting index is a wbbnoh, it is taken as the header and the
        /// index advances by ivdtqr(2). Otherwise the algorithm is read from the starting index
        /// itself. For example, with a header present, the algorithm is read at ivdtqr(3) plus
        /// ivdtqr(2) and the data one step further on.
        /// </summary>
        private wbboaz(wbbnoc sequence)
        {
            int index = wbbqdx.ivdtqr(3);
            wbbnoh tagged = sequence[index] as wbbnoh;
            if (tagged != null)
            {
                index += wbbqdx.ivdtqr(2);
                // Only tag 0 is accepted for the header; any other tag throws with its number in
                // the message.
                if (tagged.spvvnq != 0)
                {
                    throw new ArgumentException(wbbqea.ivdtrb("", 63567) + tagged.spvvnq.ToString(), wbbqea.ivdtrb("", 57689));
                }
                header = wbboba.knakqv(tagged.hjgpdt());
            }
            algorithm = wbbnrm.mnluvn(sequence[index]);
            index += wbbqdx.ivdtqr(2);
            data = wbbnpe.cqowft(sequence[index]);
        }

        public static wbboaz wjayis(object source)
        {
            wbboaz existing = source as wbboaz;
            if (existing != null)
            {
                return existing;
            }
            if (source is wbbnoc)
            {
                return new wbboaz((wbbnoc)source);
            }
            throw new ArgumentException(wbbqea.ivdtrb("", 58483) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 58945));
        }

        /// <summary>
        /// Unwraps a tagged item into a sequence with the given explicitly flag, then parses it
        /// through wjayis.
        /// </summary>
        public static wbboaz wjayit(wbbnoh tagged, bool explicitly)
        {
            return wjayis(wbbnoc.ewmxwx(tagged, explicitly));
        }

        public wbboaz(wbboba headerValue, wbbnrm algorithmValue, wbbnpe content)
        {
            header = headerValue;
            algorithm = algorithmValue;
            data = content;
        }

        public wbboba kqmjwk
        {
            get
            {
                return header;
            }
        }

        public wbbnrm kqmjwl
        {
            get
            {
                return algorithm;
            }
        }

        public wbbnpe kqmjwm
        {
            get
            {
                return data;
            }
        }

        public override wbbnny ywlppu()
        {
            // The header is added with tag ivdtqr(3) through puybfd, which differs from puybfa.
            // The algorithm and data follow in the order the parser expects.
            wbbnnu vector = new wbbnnu();
            vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(3), header);
            vector.puybfa(algorithm);
            vector.puybfa(data);
            return new wbbnpx(vector);
        }
    }
}

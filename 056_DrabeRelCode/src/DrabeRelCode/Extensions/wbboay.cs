/*
 * Stores one of five alternatives together with the tag that selected it. wdtfjg returns the
 * stored tag rather than deriving it from the value type. Tags 0 and 2 both produce a wbbnpe, so
 * only the tag tells them apart.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboay : wbbnnt, wbbnqm
    {
        public const int weyoxt = 0;

        public const int weyoxu = 1;

        public const int weyoxv = 2;

        public const int weyoxw = 3;

        public const int weyoxx = 4;

        private readonly int tag;

        private readonly wbbnnt value;

        /// <summary>
        /// Every tag other than 0 to 4 throws ArgumentException.
        /// </summary>
        private wbboay(wbbnoh tagged)
        {
            tag = tagged.spvvnq;
            switch (tag)
            {
                case 0:
                    value = wbbnpe.cqowfu(tagged, wbbqdx.ivdtqr(3) != 0);
                    break;
                case 1:
                    // Reads a wbbnpp number through cprhkv and maps it with wbbobd.qujcns. That
                    // method throws for any number other than 0 or ivdtqr(2).
                    value = wbbobd.qujcns(wbbnpp.kdedbz(tagged, wbbqdx.ivdtqr(3) != 0).cprhkv);
                    break;
                case 2:
                    value = wbbnpe.cqowfu(tagged, wbbqdx.ivdtqr(3) != 0);
                    break;
                case 3:
                    value = wbboax.ycygws(tagged, wbbqdx.ivdtqr(3) != 0);
                    break;
                case 4:
                    value = wbbobu.uyqcny(tagged, wbbqdx.ivdtqr(3) != 0);
                    break;
                default:
                    throw new ArgumentException(wbbqea.ivdtrb("", 57416), wbbqea.ivdtrb("", 63506));
            }
        }

        /// <summary>
        /// Takes the object inside the tagged item, rewraps it through wbbnoh.hjgpdq, and selects
        /// the alternative from that inner item's tag.
        /// </summary>
        public static wbboay fwrvoj(wbbnoh tagged, bool explicitly)
        {
            return new wbboay(wbbnoh.hjgpdq(tagged.hjgpdt()));
        }

        /// <summary>
        /// Fixes the tag at ivdtqr(2) for a wbbobd value.
        /// </summary>
        public wbboay(wbbobd purpose)
        {
            tag = wbbqdx.ivdtqr(2);
            value = purpose;
        }

        public int wdtfjg
        {
            get
            {
                return tag;
            }
        }

        public wbbnnt wdtfjh
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Writes the stored tag unchanged, so a parsed instance keeps the tag it was read with.
        /// </summary>
        public override wbbnny ywlppu()
        {
            return new wbbnqf(wbbqdx.ivdtqr(3) != 0, tag, value);
        }
    }
}

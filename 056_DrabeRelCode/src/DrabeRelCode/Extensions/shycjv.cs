/*
 * Turns a shycrf source into a shycql that pairs a name with a byte array. When the source's
 * qonylb flag is set, GetBarcodeBytes chooses a name prefix from the format of the shycxg data
 * returned by shycqv.lnmnao and returns that data's bytes. Otherwise the name is a fixed string
 * and the bytes come from shycqb.lntqeb. The static pqgghk and pqgghl map integers to integers
 * through switches whose constants and results all come from shyhmb.dpdmfl.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycjv : shycqm
    {
        private shycrf source;

        /// <summary>
        /// The source is stored unchecked; a null aay surfaces as a NullReferenceException on the
        /// first pqgghm call.
        /// </summary>
        public shycjv(shycrf aay)
        {
            this.source = aay;
        }

        public shycql pqgghm()
        {
            string name = null;
            byte[] data = null;
            string prefix = null;

            // With the flag set, the name is the format-specific prefix followed by a fixed
            // suffix. Without it, the name has no prefix.
            if (this.source.qonylb)
            {
                data = this.GetBarcodeBytes(this.source, out prefix);
                name = prefix + shycxr.jhdhry(shyhme.dpdmfv("", 57713), shyhmb.dpdmfl(589));
                return new shycql(name, data);
            }

            name = shycxr.jhdhry(shyhme.dpdmfv("", 61425), shyhmb.dpdmfl(590));
            data = shycqb.lntqeb(this.source).tgktcq();
            return new shycql(name, data);
        }

        private byte[] GetBarcodeBytes(shycrf barcodeSource, out string prefix)
        {
            shycxg barcodeData = shycqv.lnmnao(barcodeSource);
            shycve barcodeFormat = barcodeData.xokiux.hkujlr;

            // Only three formats are accepted. shycxf.dbkkgf gets one prefix, while shycxk.nvnppe
            // and shycwt.iqyvbl share a second one.
            if (barcodeFormat.Equals((object)shycxf.dbkkgf))
            {
                prefix = shycxr.jhdhry(shyhme.dpdmfv("", 62162), shyhmb.dpdmfl(591));
            }
            else if (barcodeFormat.Equals((object)shycxk.nvnppe) || barcodeFormat.Equals((object)shycwt.iqyvbl))
            {
                prefix = shycxr.jhdhry(shyhme.dpdmfv("", 58902), shyhmb.dpdmfl(592));
            }
            else
            {
                // Any other format throws before any bytes are read. The message ends with the
                // source object's runtime type name, not the format.
                throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 59404), shyhmb.dpdmfl(593)) + barcodeSource.GetType().FullName);
            }

            return barcodeData.xokiuy.tgktco();
        }

        /// <summary>
        /// Subtracts a base derived from dpdmfl(594) through negation, shifts and complement, then
        /// switches on the offset. Offsets 0, 7, 8, 10 to 13, 15 and 16 have their own expressions;
        /// all other offsets use the default.
        /// </summary>
        internal static int pqgghk(int abb)
        {
            int value = abb;
            switch (value - (~-(-shyhmb.dpdmfl(594) >> shyhmb.dpdmfl(29)) << shyhmb.dpdmfl(2)))
            {
                case 0:
                    return (-(shyhmb.dpdmfl(595) << shyhmb.dpdmfl(20)) << shyhmb.dpdmfl(10)) - shyhmb.dpdmfl(596) + shyhmb.dpdmfl(597);
                case 12:
                    return -(shyhmb.dpdmfl(598) - shyhmb.dpdmfl(599)) - shyhmb.dpdmfl(600) >> shyhmb.dpdmfl(48);
                case 10:
                    return (~shyhmb.dpdmfl(601) << shyhmb.dpdmfl(20) >> shyhmb.dpdmfl(9)) + shyhmb.dpdmfl(602);
                case 15:
                    return -~shyhmb.dpdmfl(603) + shyhmb.dpdmfl(604);
                case 11:
                    return shyhmb.dpdmfl(605) - shyhmb.dpdmfl(606) ^ shyhmb.dpdmfl(607);
                case 7:
                    return -(-shyhmb.dpdmfl(608) >> shyhmb.dpdmfl(2)) - shyhmb.dpdmfl(609);
                case 16:
                    return ~(shyhmb.dpdmfl(610) ^ shyhmb.dpdmfl(611)) >> shyhmb.dpdmfl(9);
                case 8:
                    return -(shyhmb.dpdmfl(612) ^ shyhmb.dpdmfl(613));
                case 13:
                    return -(shyhmb.dpdmfl(614) + shyhmb.dpdmfl(615) - shyhmb.dpdmfl(616)) ^ shyhmb.dpdmfl(617);
                default:
                    return ~(shyhmb.dpdmfl(618) + shyhmb.dpdmfl(619));
            }
        }

        /// <summary>
        /// Works in up to three stages. An input above the first threshold returns one of two fixed
        /// results for two specific values, or else the shared fallback expression. Otherwise the
        /// first switch, keyed from one base, is tried. If its offset is unmatched, a second switch
        /// keyed from another base is tried, and the fallback is returned last.
        /// </summary>
        internal static int pqgghl(int abc)
        {
            int value = abc;

            if (value > (shyhmb.dpdmfl(620) - shyhmb.dpdmfl(621) ^ shyhmb.dpdmfl(622)))
            {
                if (value == ((shyhmb.dpdmfl(629) >> shyhmb.dpdmfl(9)) + shyhmb.dpdmfl(630) ^ shyhmb.dpdmfl(631)) >> shyhmb.dpdmfl(48))
                {
                    return (shyhmb.dpdmfl(658) ^ shyhmb.dpdmfl(659)) + shyhmb.dpdmfl(660);
                }
                if (value == shyhmb.dpdmfl(632) + shyhmb.dpdmfl(633) - shyhmb.dpdmfl(634) + shyhmb.dpdmfl(635))
                {
                    return (-shyhmb.dpdmfl(661) ^ shyhmb.dpdmfl(662)) >> shyhmb.dpdmfl(10);
                }
                return ~(-(shyhmb.dpdmfl(663) + shyhmb.dpdmfl(664)) >> shyhmb.dpdmfl(73));
            }

            switch (value - ((~((shyhmb.dpdmfl(623) ^ shyhmb.dpdmfl(624)) - shyhmb.dpdmfl(625)) ^ shyhmb.dpdmfl(626)) >> shyhmb.dpdmfl(10)))
            {
                case 0:
                    return ~shyhmb.dpdmfl(636) + shyhmb.dpdmfl(637) - shyhmb.dpdmfl(638) ^ shyhmb.dpdmfl(639);
                case 3:
                    return ~(~shyhmb.dpdmfl(640) >> shyhmb.dpdmfl(2) ^ shyhmb.dpdmfl(641)) + shyhmb.dpdmfl(642);
                case 4:
                    return ~(shyhmb.dpdmfl(643) + shyhmb.dpdmfl(644)) - shyhmb.dpdmfl(645);
                case 6:
                    return -(shyhmb.dpdmfl(656) >> shyhmb.dpdmfl(20)) + shyhmb.dpdmfl(657) >> shyhmb.dpdmfl(73);
                case 8:
                    return shyhmb.dpdmfl(646) - shyhmb.dpdmfl(647) << shyhmb.dpdmfl(20);
                // These four offsets return the same fallback expression used above the threshold
                // and at the end, so they behave like an unmatched input.
                case 1:
                case 2:
                case 5:
                case 7:
                    return ~(-(shyhmb.dpdmfl(663) + shyhmb.dpdmfl(664)) >> shyhmb.dpdmfl(73));
            }

            // Reached only when the first switch's offset is outside 0 to 8, because every offset
            // in that range returns.
            switch (value - (shyhmb.dpdmfl(627) ^ shyhmb.dpdmfl(628)))
            {
                case 0:
                    return (~(-shyhmb.dpdmfl(650) - shyhmb.dpdmfl(651)) ^ shyhmb.dpdmfl(652)) + shyhmb.dpdmfl(653);
                case 2:
                    return ~shyhmb.dpdmfl(654) >> shyhmb.dpdmfl(9) ^ shyhmb.dpdmfl(655);
                case 3:
                    return -shyhmb.dpdmfl(648) + shyhmb.dpdmfl(649);
                case 5:
                    return -~shyhmb.dpdmfl(201);
            }

            return ~(-(shyhmb.dpdmfl(663) + shyhmb.dpdmfl(664)) >> shyhmb.dpdmfl(73));
        }
    }
}

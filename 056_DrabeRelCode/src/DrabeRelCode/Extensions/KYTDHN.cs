/*
 * Holds a fixed set of font metrics: a family name and fifteen integers that never change after
 * construction. kytdhl.LoadMetrics fills it from a kytdej and exposes it through thgcmo. Each
 * getter returns exactly one field and performs no further calculation.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class kytdhn
    {
        private readonly int ascent;
        private readonly int metric10;
        private readonly int metric6;
        private readonly int descent;
        private readonly int metric4;
        private readonly int lineSpacing;
        private readonly int metric11;
        private readonly string name;
        private readonly int metric9;
        private readonly int metric8;
        private readonly int metric14;
        private readonly int metric15;
        private readonly int metric12;
        private readonly int metric13;
        private readonly int emHeight;
        private readonly int metric7;
        /// <summary>
        /// The arguments are stored by position. emHeightValue is read back as rtxmhx, ascentValue
        /// as rtxmhk, descentValue as rtxmhn and lineSpacingValue as rtxmhp. value9, value10 and
        /// value11 are read back as rtxmhr, rtxmhl and rtxmhq. When kytdhl builds this object it
        /// passes the same constant for all three, so those getters return equal values. value12 to
        /// value15 are kept in metric12 to metric15, though the constructor assigns them in a
        /// different order.
        /// </summary>
        internal kytdhn(string familyName, int emHeightValue, int ascentValue, int descentValue, int value4, int lineSpacingValue, int value6, int value7, int value8, int value9, int value10, int value11, int value12, int value13, int value14, int value15)
        {
            name = familyName;
            emHeight = emHeightValue;
            ascent = ascentValue;
            descent = descentValue;
            metric4 = value4;
            lineSpacing = lineSpacingValue;
            metric6 = value6;
            metric7 = value7;
            metric8 = value8;
            metric9 = value9;
            metric10 = value10;
            metric11 = value11;
            metric13 = value13;
            metric14 = value14;
            metric15 = value15;
            metric12 = value12;
        }

        public int rtxmhk
        {
            get
            {
                return ascent;
            }
        }

        public int rtxmhl
        {
            get
            {
                return metric10;
            }
        }

        public int rtxmhm
        {
            get
            {
                return metric6;
            }
        }

        public int rtxmhn
        {
            get
            {
                return descent;
            }
        }

        public int rtxmho
        {
            get
            {
                return metric4;
            }
        }

        /// <summary>
        /// Matches kytdhl.thgcmk when built by kytdhl, since both come from the same kytdej field.
        /// </summary>
        public int rtxmhp
        {
            get
            {
                return lineSpacing;
            }
        }

        public int rtxmhq
        {
            get
            {
                return metric11;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int rtxmhr
        {
            get
            {
                return metric9;
            }
        }

        public int rtxmhs
        {
            get
            {
                return metric8;
            }
        }

        public int rtxmht
        {
            get
            {
                return metric14;
            }
        }

        public int rtxmhu
        {
            get
            {
                return metric15;
            }
        }

        public int rtxmhv
        {
            get
            {
                return metric12;
            }
        }

        public int rtxmhw
        {
            get
            {
                return metric13;
            }
        }

        /// <summary>
        /// The em height, which is the divisor kytdhl.wigpar uses to scale metrics to em size.
        /// </summary>
        public int rtxmhx
        {
            get
            {
                return emHeight;
            }
        }

        public int rtxmhy
        {
            get
            {
                return metric7;
            }
        }
    }
}

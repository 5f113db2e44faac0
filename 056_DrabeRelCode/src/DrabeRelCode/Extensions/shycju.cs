/*
 * Bundles a required text with an optional detail string and an optional exception, all three
 * writable through properties. Only the constructor rejects a null text, so the ycpuii setter can
 * still set it to null later, and detail starts out null until ycpuij is set. The class also holds
 * a static ptveis that maps an integer input to another integer.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycju
    {
        private string text;

        private string detail;

        private Exception error;

        /// <summary>
        /// The exception aaw is optional and may be null; only aav is checked.
        /// </summary>
        public shycju(string aav, Exception aaw)
        {
            if (aav == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62603), shyhmb.dpdmfl(565)));
            }
            this.text = aav;
            this.error = aaw;
        }

        public string ycpuii
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public string ycpuij
        {
            get { return this.detail; }
            set { this.detail = value; }
        }

        public Exception ycpuik
        {
            get { return this.error; }
            set { this.error = value; }
        }

        /// <summary>
        /// Subtracts a base built from two shyhmb.dpdmfl entries, then branches on the offset.
        /// Offsets 0, 1 and 6 to 9 have their own results, and any other offset, negative ones
        /// included, falls to the default expression. Every result is computed at call time from
        /// further dpdmfl entries, so changing that table changes the mapping.
        /// </summary>
        internal static int ptveis(int aax)
        {
            int value = aax;
            switch (value - (shyhmb.dpdmfl(566) ^ shyhmb.dpdmfl(567)))
            {
                case 0:
                    return shyhmb.dpdmfl(568) - shyhmb.dpdmfl(569);
                case 8:
                    return shyhmb.dpdmfl(570) + shyhmb.dpdmfl(571) - shyhmb.dpdmfl(572);
                case 1:
                    return ~(shyhmb.dpdmfl(573) - shyhmb.dpdmfl(574));
                case 6:
                    return (~shyhmb.dpdmfl(575) ^ shyhmb.dpdmfl(576)) - shyhmb.dpdmfl(577) ^ shyhmb.dpdmfl(578);
                case 9:
                    return (shyhmb.dpdmfl(579) ^ shyhmb.dpdmfl(580)) - shyhmb.dpdmfl(581) + shyhmb.dpdmfl(582);
                case 7:
                    return ~shyhmb.dpdmfl(583) + shyhmb.dpdmfl(584);
                default:
                    return ~((shyhmb.dpdmfl(585) ^ shyhmb.dpdmfl(586)) - shyhmb.dpdmfl(587)) - shyhmb.dpdmfl(588);
            }
        }
    }
}

/*
 * Holds per-component settings and computed layout values as plain mutable fields, some behind
 * public properties and the rest used directly as internal fields. CreateArray builds an array in
 * which every slot already holds a default instance. Assign copies one instance's state into
 * another, field by field.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class JpegComponentInfo
    {
        private int componentId;

        private int componentIndex;

        private int horizontalSamplingFactor;

        private int verticalSamplingFactor;

        private int quantTableNumber;

        private int dcTableNumber;

        private int acTableNumber;

        private int widthInBlocks;

        /// <summary>
        /// Unlike widthInBlocks, this field and the ones after it are internal and have no
        /// property, so code in the assembly reads and writes them directly.
        /// </summary>
        internal int heightInBlocks;

        internal int dctHorizontalScaledSize;

        internal int dctVerticalScaledSize;

        internal int downsampledWidth;

        internal int downsampledHeight;

        /// <summary>
        /// Starts false, because the constructor sets nothing.
        /// </summary>
        internal bool componentNeeded;

        internal int mcuWidth;

        internal int mcuHeight;

        internal int mcuBlocks;

        internal int mcuSampleWidth;

        internal int lastColumnWidth;

        internal int lastRowHeight;

        /// <summary>
        /// A reference to a table that several components can share; Assign copies the reference,
        /// so a change to the table is seen through both instances.
        /// </summary>
        internal JpegQuantTable quantTable;

        /// <summary>
        /// Leaves every field at its default: ints are 0, componentNeeded is false and quantTable
        /// is null.
        /// </summary>
        internal JpegComponentInfo()
        {
        }

        /// <summary>
        /// Copies all 21 fields, so a field added to the class must also be added here, or copies
        /// will keep its default value. The quant table is shared rather than cloned. If other is
        /// null, the first read throws NullReferenceException and nothing is copied.
        /// </summary>
        internal void Assign(JpegComponentInfo other)
        {
            this.componentId = other.componentId;
            this.componentIndex = other.componentIndex;
            this.horizontalSamplingFactor = other.horizontalSamplingFactor;
            this.verticalSamplingFactor = other.verticalSamplingFactor;
            this.quantTableNumber = other.quantTableNumber;
            this.dcTableNumber = other.dcTableNumber;
            this.acTableNumber = other.acTableNumber;
            this.widthInBlocks = other.widthInBlocks;
            this.heightInBlocks = other.heightInBlocks;
            this.dctHorizontalScaledSize = other.dctHorizontalScaledSize;
            this.dctVerticalScaledSize = other.dctVerticalScaledSize;
            this.downsampledWidth = other.downsampledWidth;
            this.downsampledHeight = other.downsampledHeight;
            this.componentNeeded = other.componentNeeded;
            this.mcuWidth = other.mcuWidth;
            this.mcuHeight = other.mcuHeight;
            this.mcuBlocks = other.mcuBlocks;
            this.mcuSampleWidth = other.mcuSampleWidth;
            this.lastColumnWidth = other.lastColumnWidth;
            this.lastRowHeight = other.lastRowHeight;
            this.quantTable = other.quantTable;
        }

        public int ComponentId
        {
            get
            {
                return this.componentId;
            }
            set
            {
                this.componentId = value;
            }
        }

        public int ComponentIndex
        {
            get
            {
                return this.componentIndex;
            }
            set
            {
                this.componentIndex = value;
            }
        }

        public int HorizontalSamplingFactor
        {
            get
            {
                return this.horizontalSamplingFactor;
            }
            set
            {
                this.horizontalSamplingFactor = value;
            }
        }

        public int VerticalSamplingFactor
        {
            get
            {
                return this.verticalSamplingFactor;
            }
            set
            {
                this.verticalSamplingFactor = value;
            }
        }

        public int QuantTableNumber
        {
            get
            {
                return this.quantTableNumber;
            }
            set
            {
                this.quantTableNumber = value;
            }
        }

        public int DcTableNumber
        {
            get
            {
                return this.dcTableNumber;
            }
            set
            {
                this.dcTableNumber = value;
            }
        }

        public int AcTableNumber
        {
            get
            {
                return this.acTableNumber;
            }
            set
            {
                this.acTableNumber = value;
            }
        }

        public int WidthInBlocks
        {
            get
            {
                return this.widthInBlocks;
            }
            set
            {
                this.widthInBlocks = value;
            }
        }

        /// <summary>
        /// Has only a getter; code in the assembly sets the value through the internal
        /// downsampledWidth field.
        /// </summary>
        public int DownsampledWidth
        {
            get
            {
                return this.downsampledWidth;
            }
        }

        /// <summary>
        /// A negative count throws before anything is allocated. A count of 0 returns an empty
        /// array. For count 3, the loop fills slots 0, 1 and 2 with three separate default
        /// instances, so callers can index any slot without a null check.
        /// </summary>
        internal static JpegComponentInfo[] CreateArray(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException(kytdko.bpqyoa("", 62590));

            JpegComponentInfo[] array = new JpegComponentInfo[count];
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = new JpegComponentInfo();
            }

            return array;
        }
    }
}

/*
 * Fills public fields from the font's 'vhea' header. The constructor passes Tag to the base and
 * calls Read. Read takes one dgdipj value for Version, then sixteen values in declaration order:
 * dgdipk, dgdipl or dgdipf for the short fields and AdvanceHeightMax, and dgdipg for
 * NumberOfLongVerMetrics.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
	/// 'vhea'
	/// </summary>
    internal sealed class VheaTable : kytdem
    {
        public const string Tag = "vhea";
       
        /// <summary>
        /// 0x00010000.
        /// </summary>
        public int Version;
        public short Ascender;
        public short Descender;
        public short LineGap;
        public ushort AdvanceHeightMax;
        public short MinTopSideBearing;
        public short MinBottomSideBearing;
        public short YMaxExtent;
        public short CaretSlopeRise;
        public short CaretSlopeRun;
        public short CaretOffset;
        public short Reserved1;
        public short Reserved2;
        public short Reserved3;
        public short Reserved4;
        public short MetricDataFormat;
        public ushort NumberOfLongVerMetrics;

        /// <summary>
        /// Passes Tag straight to the base and, unlike CvtTable, leaves euxaiy as the base set it.
        /// </summary>
        public VheaTable(kytdek font) : base(font, Tag)
        {
            Read();
        }

        public void Read()
        {
            try
            {
                // The sequence defines the byte layout, so moving any read shifts every field
                // after it.
                Version = euxaix.dgdipj();
                Ascender = euxaix.dgdipk();
                Descender = euxaix.dgdipk();
                LineGap = euxaix.dgdipk();
                AdvanceHeightMax = euxaix.dgdipl();
                MinTopSideBearing = euxaix.dgdipk();
                MinBottomSideBearing = euxaix.dgdipk();
                YMaxExtent = euxaix.dgdipk();
                CaretSlopeRise = euxaix.dgdipf();
                CaretSlopeRun = euxaix.dgdipf();
                CaretOffset = euxaix.dgdipf();
                // The four reserved values are read so that MetricDataFormat and
                // NumberOfLongVerMetrics land at their positions.
                Reserved1 = euxaix.dgdipf();
                Reserved2 = euxaix.dgdipf();
                Reserved3 = euxaix.dgdipf();
                Reserved4 = euxaix.dgdipf();
                MetricDataFormat = euxaix.dgdipf();
                NumberOfLongVerMetrics = euxaix.dgdipg();

            }
            catch (Exception e)
            {

                // Failures are rewrapped with kytcux.urueyu, keeping the cause as the inner
                // exception.
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}

/*
 * Declares the "vhea" table fields, which the constructor fills once through fdfcxf after the base
 * constructor has run. The fields cover ascent, descent and line gap, advance and bearing
 * extremes, caret slope and offset, four reserved shorts, the metric data format and the count of
 * long vertical metrics.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class VerticalHeaderTable : wbbpxy
    {
        public const string Tag = "vhea";
        public int Version;
        public short Ascent;
        public short Descent;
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
        public ushort NumberOfLongVerticalMetrics;
        public VerticalHeaderTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 63173))
        {
            fdfcxf();
        }
    }
}

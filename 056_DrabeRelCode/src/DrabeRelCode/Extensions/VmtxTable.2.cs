/*
 * Reads per-glyph vertical metrics right after construction, using the same two-part layout as
 * HmtxTable: a run of LongHorMetric entries, then a run of shorts. The entry count is
 * NumberOfLongMetrics from uqfitg.dlkbzh, and the number of shorts is NumGlyphs from uqfitg.dlkbzd
 * minus that count.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// vmtx		Vertical Metrics (OpenType)
    /// </summary>
    internal sealed class VmtxTable : wcrmia
    {
        public const string Tag = "vmtx"; 
        public LongHorMetric[] VerticalMetrics; 
        public short[] TopSideBearings; 

        public VmtxTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 57791))
        {
            ReadVmtx();
        }

        /// <summary>
        /// On parsing 'vmtx' Table
        /// </summary>
        public void ReadVmtx()
        {
            // For NumGlyphs 120 and 100 long metrics this is 20; a result of zero or below leaves
            // TopSideBearings null.
            int widthTsb = 0; //Array size;
            try
            {
                var vhea = uqfitg.dlkbzh;
                var maxp = uqfitg.dlkbzd;
                // Without both objects the method reads nothing and both arrays stay null.
                if (vhea != null && maxp != null)
                {
                    ushort numOfLongMetrics = vhea.NumberOfLongMetrics;
                    widthTsb = maxp.NumGlyphs - numOfLongMetrics;
                    this.VerticalMetrics = new LongHorMetric[numOfLongMetrics];
                    for (int i = 0; i < numOfLongMetrics; i++)
                    {
                        this.VerticalMetrics[i] = new LongHorMetric(uqfitg);
                    }
                    if (widthTsb > 0)
                    {
                        TopSideBearings = new short[widthTsb];
                        for (int i = 0; i < widthTsb; i++)
                        {
                            TopSideBearings[i] = uqfitg.lifrlo();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures while building the entries or reading the shorts come out as
                // InvalidOperationException wrapping the cause.
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

    }

}

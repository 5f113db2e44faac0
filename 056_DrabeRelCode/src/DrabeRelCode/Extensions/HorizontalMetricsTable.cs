/*
 * Reads the "hmtx" table in two runs from jvoqyn. First it reads one wbbpyf per metric, with the
 * metric count taken from the header object jvoqyn.mhelto. Then it reads one short per remaining
 * glyph, with the glyph total taken from the MaximumProfileTable at jvoqyn.mheltk. Both objects
 * must already be present on jvoqyn when this constructor runs.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class HorizontalMetricsTable : wbbpxy
    {
        public const string Tag = "hmtx";
        public wbbpyf[] Metrics;
        public short[] LeftSideBearings;
        public HorizontalMetricsTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 57606))
        {
            Read();
        }
        public void Read()
        {
            try
            {
                wbbpye header = jvoqyn.mhelto;
                MaximumProfileTable profile = jvoqyn.mheltk;
                // A missing header or profile is not treated as an error: nothing is read, and
                // Metrics and LeftSideBearings stay null.
                if (header == null || profile == null)
                    return;
                int metricCount = header.jvoram;

                Metrics = new wbbpyf[metricCount];
                // Glyphs beyond the metric count get only a side bearing. For example, NumGlyphs
                // 300 and metricCount 250 give count 250 wbbpyf entries followed by 50 shorts.
                int count = profile.NumGlyphs - metricCount;
                for (int index = wbbqdx.ivdtqr(3); index < metricCount; index += wbbqdx.ivdtqr(2))
                {
                    // Each wbbpyf is built from jvoqyn, so entries fill in index order from the
                    // same reader that then supplies the side bearings.
                    Metrics[index] = new wbbpyf(jvoqyn);
                }
                // LeftSideBearings is allocated only when count passes this check; otherwise it
                // stays null, so callers must handle null.
                if (count > wbbqdx.ivdtqr(3))
                {
                    LeftSideBearings = new short[count];
                    for (int index = wbbqdx.ivdtqr(3); index < count; index += wbbqdx.ivdtqr(2))
                    {
                        LeftSideBearings[index] = jvoqyn.xwfdsx();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }
    }
}

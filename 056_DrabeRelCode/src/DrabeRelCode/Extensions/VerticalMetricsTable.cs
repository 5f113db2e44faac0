/*
 * Reads the "vmtx" table the same way HorizontalMetricsTable reads its own. Metrics is sized by
 * jvoqyn.mhelto.jvoram, and TopSideBearings by the glyph count in jvoqyn.mheltk minus that number.
 * All values come from sequential reads on jvoqyn, with the wbbpyf entries first and then one
 * short per remaining glyph.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class VerticalMetricsTable : wbbpxy
    {
        public const string Tag = "vmtx";
        public wbbpyf[] Metrics;
        public short[] TopSideBearings;
        public VerticalMetricsTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 62587))
        {
            Read();

            throw new NotImplementedException(wbbqea.ivdtrb("", 61501));
        }
        public void Read()
        {
            try
            {
                wbbpye header = jvoqyn.mhelto;
                MaximumProfileTable profile = jvoqyn.mheltk;
                // Without the header or the profile, Read returns early and both arrays stay null.
                if (header == null || profile == null)
                    return;
                int metricCount = header.jvoram;

                Metrics = new wbbpyf[metricCount];
                // For example, NumGlyphs 120 and metricCount 100 give count 20, so 100 wbbpyf
                // entries are read before 20 top side bearings.
                int count = profile.NumGlyphs - metricCount;
                for (int index = wbbqdx.ivdtqr(3); index < metricCount; index += wbbqdx.ivdtqr(2))
                {
                    // Each wbbpyf is constructed from jvoqyn, so entries are consumed in index
                    // order before any side bearing is read.
                    Metrics[index] = new wbbpyf(jvoqyn);
                }
                // TopSideBearings is allocated only when count passes this check; otherwise it
                // stays null.
                if (count > wbbqdx.ivdtqr(3))
                {
                    TopSideBearings = new short[count];
                    for (int index = wbbqdx.ivdtqr(3); index < count; index += wbbqdx.ivdtqr(2))
                    {
                        TopSideBearings[index] = jvoqyn.xwfdsx();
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

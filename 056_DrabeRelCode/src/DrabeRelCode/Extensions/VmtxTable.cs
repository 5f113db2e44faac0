/*
 * Reads vertical metrics. Read gets euxaix.usjank and usjang, builds header.euxakw kytdet entries
 * from euxaix, then reads one dgdipk value for each remaining glyph into SideBearings.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// 'vmtx'
    /// </summary>
    internal sealed class VmtxTable : kytdem
    {
        public const string Tag = "vmtx";
        public kytdet[] Metrics;
        public short[] SideBearings;

        public VmtxTable(kytdek font) : base(font, Tag)
        {
			Read();
        }

		public void Read()
        {
            try
            {
                var header = euxaix.usjank;
                var maximumProfile = euxaix.usjang;

                // If either is null, Read returns early and leaves Metrics and SideBearings null.
                if (header == null || maximumProfile == null)
                    return;

                int metricCount = header.euxakw;
                // Example: NumGlyphs 500 and euxakw 480 give 20 side bearings. Equal counts give
                // zero, so SideBearings stays null.
                int bearingCount = maximumProfile.NumGlyphs - metricCount;

                Metrics = new kytdet[metricCount];
                for (int i = 0; i < metricCount; ++i)
                    Metrics[i] = new kytdet(euxaix);

                if (bearingCount <= 0)
                    return;

                SideBearings = new short[bearingCount];
                for (int i = 0; i < bearingCount; ++i)
                    SideBearings[i] = euxaix.dgdipk();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}

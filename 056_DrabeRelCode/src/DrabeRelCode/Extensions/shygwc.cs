using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// hMetric Data
    /// The hmtx is a metric table containing glyph metric information for the horizontal writing direction.
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6hmtx.html
    /// </summary>
    internal sealed class shygwc : shygvu
    {
        public const string joerfe = "hmtx";

        public shygwb[] joerhm;
        public short[] joerhn;

        /// <summary>Construct a new horizontal metrics object.</summary>
        /// <param name="font">The TTF font.</param>
        /// <exception cref="InvalidOperationException">When there's a problem in constructing the font object.</exception>
        public shygwc(shygvs font)
            : base(font, "hmtx")
        {
            nrhuhy();
        }

        /// <summary> Parses the contents of the "hmtx" table. Assumes the file offset to now be at the
        ///           start of the "hmtx" table. When it's done the file offset will be at the end of
        ///           the "hmtx" table's data.</summary>
        public void nrhuhy()
        {
            int bearingIndex;
            int metricIndex;

            try
            {
                var hheaTable = joerfk.ivokji;
                var maxpTable = joerfk.ivokje;

                if (hheaTable == null)
                {
                    return;
                }

                if (maxpTable == null)
                {
                    return;
                }

                var numOfLongVerMetrics = hheaTable.joerhj;
                var numOfGlyphs = maxpTable.joerhx;

                var numberOfLeftSideBearings = numOfGlyphs - numOfLongVerMetrics;

                joerhm = new shygwb[numOfLongVerMetrics];
                for (metricIndex = shyhmb.dpdmfl(3); metricIndex < numOfLongVerMetrics; metricIndex += shyhmb.dpdmfl(2))
                {
                    joerhm[metricIndex] = new shygwb(joerfk);
                }

                if (numberOfLeftSideBearings > shyhmb.dpdmfl(3))
                {
                    joerhn = new short[numberOfLeftSideBearings];
                    for (bearingIndex = shyhmb.dpdmfl(3); bearingIndex < numberOfLeftSideBearings; bearingIndex += shyhmb.dpdmfl(2))
                    {
                        joerhn[bearingIndex] = joerfk.nqhicy(); // leftSideBearing - Left side bearing for glyph indices greater than or equal to numOfLongMetrics (signed, FUnits)
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }
    }
}

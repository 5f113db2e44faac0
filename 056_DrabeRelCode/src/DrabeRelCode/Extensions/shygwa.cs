using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class shygwa : shygvu
    {
        public const string joerfe = "hhea";
        public int joerga;
        public short joergu;
        public short joergv;
        public short joergw;
        public ushort joergx;
        public short joergy;
        public short joergz;
        public short joerha;
        public short joerhb;
        public short joerhc;
        public short joerhd;
        public short joerhe;
        public short joerhf;
        public short joerhg;
        public short joerhh;
        public short joerhi;
        public ushort joerhj;

        /// <summary> Creates a new "hhea" table for the given font being read from the font file.</summary>
        /// <param name="font">The ttf font.</param>
        public shygwa(shygvs font)
            : base(font, "hhea")
        {
            kitguf();
        }
        /// <summary> Parses the contents of the "hhea" table. Assumes the file offset to now be at the
        ///           start of the "hhea" table. When it's done the file offset will be at the end of
        ///           the "hhea" table's data.</summary>
        public void kitguf()
        {
            try
            {
                joerga = joerfk.nqhicx();

                joergu = joerfk.nqhicy(); // Ascender - Typographic ascent (Distance from baseline of highest ascender).
                joergv = joerfk.nqhicy(); // Descender - Typographic descent (Distance from baseline of lowest descender).
                joergw = joerfk.nqhicy(); // LineGap - Typographic line gap. Negative LineGap values are treated as zero in Windows 3.1, System 6, and System 7.
                joergx = joerfk.nqhicz(); // advanceWidthMax - Maximum advance width value in 'hmtx' table.
                joergy = joerfk.nqhicy(); // minLeftSideBearing - Minimum left sidebearing value in 'hmtx' table.
                joergz = joerfk.nqhicy(); // minRightSideBearing - Minimum right sidebearing value; calculated as Min(aw - lsb - (xMax - xMin)).
                joerha = joerfk.nqhicy(); // xMaxExtent - Max(lsb + (xMax - xMin)).
                joerhb = joerfk.nqhict(); // caretSlopeRise - Used to calculate the slope of the cursor (rise/run); 1 for vertical.
                joerhc = joerfk.nqhict(); // caretSlopeRun - 0 for vertical.
                joerhd = joerfk.nqhict(); // caretOffset - The amount by which a slanted highlight on a glyph needs to be shifted to produce the best appearance. Set to 0 for non-slanted fonts
                joerhe = joerfk.nqhict(); // Reserved 
                joerhf = joerfk.nqhict(); // Reserved 
                joerhg = joerfk.nqhict(); // Reserved 
                joerhh = joerfk.nqhict(); // Reserved 
                joerhi = joerfk.nqhict(); // metricDataFormat - 0 for current format.
                joerhj = joerfk.nqhicu(); // numberOfHMetrics - Number of hMetric entries in 'hmtx' table
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }
    }
}

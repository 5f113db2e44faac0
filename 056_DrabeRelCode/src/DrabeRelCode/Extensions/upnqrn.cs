using DrabeRelCode.Extensions.Annotations;

using System;

namespace DrabeRelCode.Extensions
{
    //-------------------------------------
    /// <summary>
    /// Segment mapping subtable (format 4) of the character to glyph index table.
    /// Segments of character codes map onto glyph indexes.
    /// </summary>
    internal sealed class upnqrn : upnqrk
    {
        /// <summary>
        /// Encoding of the subtable
        /// </summary>
        public upnqrm wibgsx;
        // format
        public ushort wibgsy;
        // length
        public ushort wibgsz;
        // language
        public ushort wibgta;
        // segCountX2
        public ushort wibgtb;
        // searchRange
        public ushort wibgtc;
        // entrySelector
        public ushort wibgtd;
        // rangeShift
        public ushort wibgte;

        // endCode
        public ushort[] wibgtf;

        // startCode
        public ushort[] wibgtg;
        // idDelta
        public short[] wibgth;
        // idRangeOffset
        public ushort[] wibgti;

        // number of glyph ids
        public int wibgtj;

        // glyphIdArray
        public ushort[] wibgtk;

        /// <summary>
        /// Ctor. Reading from font file immediately
        /// </summary>
        public upnqrn([NotNull] upnqri akpp, upnqrm akpq) : base(akpp, "loca")
        {
            wibgsx = akpq;

            ahbqne();
        }

        /// <summary>
        /// Reads the segment mapping subtable from the current position of the font data.
        /// See this for more information:
        /// https://docs.microsoft.com/en-us/typography/opentype/spec/cmap
        /// </summary>
        internal void ahbqne()
        {
            int size = default;
            int i = default;
            try
            {
                wibgsy = wibgsv.hfegqa();
                wibgsz = wibgsv.hfegqa();
                wibgta = wibgsv.hfegqa();
                wibgtb = wibgsv.hfegqa();
                wibgtc = wibgsv.hfegqa();
                wibgtd = wibgsv.hfegqa();
                wibgte = wibgsv.hfegqa();

                size = wibgtb / 2;
                wibgtj = (wibgsz - (16 + 8 * size)) / 2;

                wibgtf = new ushort[size];
                wibgtg = new ushort[size];
                wibgth = new short[size];
                wibgti = new ushort[size];
                wibgtk = new ushort[wibgtj];

                for (i = 0; i < size; i++)
                {
                    wibgtf[i] = wibgsv.hfegqa();
                }

                // reserved pad
                wibgsv.hfegqa();

                for (int gi = 0; gi < size; gi++)
                    wibgtg[gi] = wibgsv.hfegqa();
                for (int gi = 0; gi < size; gi++)
                    wibgth[gi] = wibgsv.hfegpz();
                for (int j = 0; j < size; j++)
                    wibgti[j] = wibgsv.hfegqa();

                for (int lp = 0; lp < wibgtj; lp++)
                {
                    wibgtk[lp] = wibgsv.hfegqa();
                }
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(upnqhu.dfjwga, exception);
            }
        }
    }
}

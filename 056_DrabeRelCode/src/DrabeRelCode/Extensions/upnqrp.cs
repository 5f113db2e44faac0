//-------------------------------------

using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This table has direct influence on how the truetype is rendered.
    /// It describes the font at a holistic level, recording its
    /// version, metrics units, bounding box and formatting hints.
    /// </summary>
    internal sealed class upnqrp : upnqrk
    {
        public const string wibgsp = "head";

        // Fixed 16.16 Version Number. 0x00010000 is 1.0
        public int wibgtl;

        // Fixed 16.16 FontRevision
        //		 Set by font foundry/vendor
        public int wibgtp;

        //UInt32		 CheckSumAdjustment.
        public uint wibgtq;

        //UInt32 		 Magic number (0x5F0F3CF5)
        public uint wibgtr;

        //UInt16		 Flags
        public ushort wibgts;

        //UInt16 		 UnitsPerEm
        //		 Range from 64 to 16384
        public ushort wibgtt;

        //Int64		 Created date/time
        public long wibgtu;
        //Int64		 Modified date/time
        public long wibgtv;

        //Int16		 xMin, yMin, xMax, yMax of all glyph bounding boxes
        public short wibgtw;
        public short wibgtx;
        public short wibgty;
        public short wibgtz;

        //UInt16		 macStyle
        public ushort wibgua;
        //UInt16 		 lowestRecPPEM - smallest readable size in pixels
        public ushort wibgub;

        //Int16 		 fontDirectionHint
        //		 0 Mixed directional glyphs
        //		 1 Only strongly left to right glpyhs.
        //		 2 Like 1 but also contains neutrals (spaces, punctuation)
        //		 -1 Only strongly right to left glyphs
        //		 -2 like -1
        public short wibguc;
        //Int16		 indexToLocFormat - 0 for short offsets, 1 for long
        public short wibgud;
        //Int16		 GlyphDataFormat - 0 for current format.
        public short wibgue;

        /// <summary>
        /// Reads the font header table.
        /// </summary>
        /// <param name="akps"></param>
        public upnqrp(upnqri akps) : base(akps, wibgsp)
        {
            uedbep();
        }

        /// <summary>
        /// Reads the font header table from the current position of the font data.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public void uedbep()
        {
            try
            {
                wibgtl = wibgsv.hfegqd();
                wibgtp = wibgsv.hfegqd();
                wibgtq = wibgsv.hfegqc();
                wibgtr = wibgsv.hfegqc();
                wibgts = wibgsv.hfegqa();
                wibgtt = wibgsv.hfegqa();
                wibgtu = wibgsv.hfegqg();
                wibgtv = wibgsv.hfegqg();
                wibgtw = wibgsv.hfegpz();
                wibgtx = wibgsv.hfegpz();
                wibgty = wibgsv.hfegpz();
                wibgtz = wibgsv.hfegpz();
                wibgua = wibgsv.hfegqa();
                wibgub = wibgsv.hfegqa();
                wibguc = wibgsv.hfegpz();
                wibgud = wibgsv.hfegpz();
                wibgue = wibgsv.hfegpz();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(upnqhu.dfjwga, ex);
            }
        }
    }
}

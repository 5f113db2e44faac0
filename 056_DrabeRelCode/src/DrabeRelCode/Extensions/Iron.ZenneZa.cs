/*
 * Builds font metrics for single-byte text from a parsed OpenType face. Each constructor sets
 * FontFace and FontName and then calls Initialize. Initialize copies bounds, underline and
 * strikeout values from the head, post and OS/2 tables. It takes ascender, descender and line
 * spacing from the OS/2 typo values, from hhea plus the OS/2 win values, or from hhea alone, and
 * fills Widths for 256 codes. Width lookups map a character to a glyph through the format 4 cmap,
 * then the glyph to an advance width through hmtx, scaled to 1000 units per em.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Font descriptor built from the tables of an OpenType font face.
    /// </summary>
    internal sealed class OpenTypeDescriptor : FontDescriptor
    {
        /// <summary>
        /// Parsed tables that Initialize and every lookup method read; each constructor must set it
        /// before calling Initialize.
        /// </summary>
        internal OpenTypeFontface FontFace;

        /// <summary>
        /// One advance width per single-byte code 0 to 255, in 1000-units-per-em, filled by
        /// Initialize.
        /// </summary>
        public int[] Widths;

        internal OpenTypeDescriptor(string key, string name, byte[] data)
            : base(key)
        {
            try
            {
                FontFace = new OpenTypeFontface(data, name);
                // Renaming happens only when the given name contains '(' and the face has a
                // non-empty family name; otherwise the name is kept as passed.
                if (name.Contains("("))
                {
                    if (FontFace.Names != null)
                    {
                        if (FontFace.Names.FamilyName.Length > 0)
                        {
                            string prefix = String.Empty;
                            // Keeps the first six characters only when the first ')' sits at index
                            // 6; otherwise the prefix is empty and the new name starts with ')'
                            // followed by the family and, if present, a space and the style.
                            if (name.IndexOf(')') == 6)
                            {
                                prefix = name.Substring(0, 6);
                            }
                            name = prefix + ')' + FontFace.Names.FamilyName;

                            if (FontFace.Names.Style.Length > 0)
                                name += ' ' + FontFace.Names.Style;
                        }
                    }
                }
                FontName = name;
                Initialize();
            }
            catch (Exception)
            {
                this.GetType();
                throw;
            }
        }

        /// <summary>
        /// Reuses the face already held by the font's glyph typeface, so no font data is parsed
        /// here.
        /// </summary>
        public OpenTypeDescriptor(string key, RenderFont font)
            : base(key)
        {
            try
            {
                FontFace = font.GlyphTypeface.Fontface;
                FontName = font.Name;
                Initialize();
            }
            catch
            {
                this.GetType();
                throw;
            }
        }

        /// <summary>
        /// Takes an already parsed face and uses the name exactly as given.
        /// </summary>
        public OpenTypeDescriptor(string key, string name, FontFamilyInfo family,
                                  OpenTypeFontface fontFace, FontOptions options)
            : base(key)
        {
            FontFace = fontFace;
            FontName = name;
            Initialize();
        }

        private void Initialize()
        {
            ItalicAngle = FontFace.Post.ItalicAngle;
            XMin = FontFace.Head.XMin;
            YMin = FontFace.Head.YMin;
            XMax = FontFace.Head.XMax;
            YMax = FontFace.Head.YMax;
            UnderlinePosition = FontFace.Post.UnderlinePosition;
            UnderlineThickness = FontFace.Post.UnderlineThickness;
            StrikeoutPosition = FontFace.OS2.StrikeoutPosition;
            StrikeoutSize = FontFace.OS2.StrikeoutSize;
            StemV = 0;
            UnitsPerEm = FontFace.Head.UnitsPerEm;

            // All three typo values at zero means the OS/2 typo metrics are treated as absent.
            bool noTypoMetrics = FontFace.OS2.TypoAscender == 0
                                 && FontFace.OS2.TypoDescender == 0
                                 && FontFace.OS2.TypoLineGap == 0;
            // Bit 7 of the OS/2 selection flags is the OpenType USE_TYPO_METRICS flag.
            bool useTypoMetrics = (FontFace.OS2.Selection & 0x80) != 0;

            if (!noTypoMetrics && useTypoMetrics)
            {
                int typoAscender = FontFace.OS2.TypoAscender;
                int typoDescender = FontFace.OS2.TypoDescender;
                int typoLineGap = FontFace.OS2.TypoLineGap;
                // Example: typo ascender 800, descender -200, gap 100 gives Ascender 900,
                // Descender 200 and LineSpacing 1100.
                Ascender = typoAscender + typoLineGap;
                Descender = -typoDescender;
                LineSpacing = typoAscender + typoLineGap - typoDescender;
            }
            else
            {
                int hheaAscender = FontFace.Hhea.Ascender;
                int hheaDescender = Math.Abs(FontFace.Hhea.Descender);
                int hheaLineGap = Math.Max((short)0, FontFace.Hhea.LineGap);
                // Example: hhea 900/-300/50 and win 950/320 give Ascender 950, Descender 320 and
                // LineSpacing max(1250, 1270) = 1270.
                if (!noTypoMetrics)
                {
                    int winAscent = FontFace.OS2.WinAscent;
                    int winDescent = Math.Abs((int)FontFace.OS2.WinDescent);
                    Ascender = winAscent;
                    Descender = winDescent;
                    LineSpacing = Math.Max(hheaLineGap + hheaAscender + hheaDescender, winAscent + winDescent);
                }
                else
                {
                    Ascender = hheaAscender;
                    Descender = hheaDescender;
                    LineSpacing = hheaAscender + hheaDescender + hheaLineGap;
                }
            }

            // Leading is whatever spacing is left over; in the typo and win examples above it is
            // 0, while hhea-only metrics of 900/300/50 leave 50.
            Leading = LineSpacing - (Ascender + Descender);

            // CapHeight and XHeight exist in the OS/2 table only from version 2; otherwise, or
            // when zero, they are estimated from Ascender (900 gives XHeight 594).
            if (FontFace.OS2.Version >= 2 && FontFace.OS2.CapHeight != 0)
                CapHeight = FontFace.OS2.CapHeight;
            else
                CapHeight = Ascender;

            if (FontFace.OS2.Version >= 2 && FontFace.OS2.XHeight != 0)
                XHeight = FontFace.OS2.XHeight;
            else
                XHeight = (int)(0.66 * Ascender);

            Encoding encoding = FontEncoding.WinAnsi;
            byte[] bytes = new byte[256];
            bool symbol = FontFace.Cmap.Symbol;
            Widths = new int[256];
            for (int index = 0; index < 256; index++)
            {
                bytes[index] = (byte)index;
                char ch = (char)index;
                string text = encoding.GetString(bytes, index, 1);
                // Each byte is decoded through the WinAnsi encoding, so codes the encoding remaps
                // look up the remapped Unicode character instead of the raw code.
                if (text.Length != 0 && text[0] != ch)
                    ch = text[0];
                // For symbol fonts the high byte of FirstCharIndex is ORed in (the AND binds
                // first), so with 0xF020 the code 0x41 becomes 0xF041.
                if (symbol)
                    ch = (char)(ch | FontFace.OS2.FirstCharIndex & 0xFF00);
                int glyphIndex = CharCodeToGlyphIndex(ch);
                Widths[index] = GlyphIndexToPdfWidth(glyphIndex);
            }
        }

        /// <summary>
        /// Rounds to nearest, unlike GlyphIndexToPdfWidth, which truncates.
        /// </summary>
        internal int DesignUnitsToPdf(double value)
        {
            return (int)System.Math.Round(value * 1000.0 / FontFace.Head.UnitsPerEm);
        }

        /// <summary>
        /// Maps a character to its glyph index using the format 4 character map.
        /// </summary>
        /// <returns>The glyph index, or 0 if the character is not mapped.</returns>
        public int CharCodeToGlyphIndex(char value)
        {
            try
            {
                CmapFormat4 cmap = FontFace.Cmap.Cmap4;
                int segCount = cmap.SegCountX2 / 2;
                int seg;
                // Finds the first segment whose end is at or above the character; in a well-formed
                // format 4 table the last segment ends at 0xFFFF, so the search stops inside the
                // arrays.
                for (seg = 0; seg < segCount; seg++)
                {
                    if (value <= cmap.EndCount[seg])
                        break;
                }
                // The character falls in the gap before the segment's start, so it has no glyph.
                if (value < cmap.StartCount[seg])
                    return 0;

                // Without a range offset the glyph is the character plus the delta modulo 65536,
                // e.g. 0x41 with delta -29 gives 36.
                if (cmap.IdRangeOffs[seg] == 0)
                    return (value + cmap.IdDelta[seg]) & 0xFFFF;

                // Mirrors the format 4 rule that the range offset counts bytes from this segment's
                // offset entry; subtracting the remaining entries (segCount - seg) moves the index
                // from there into GlyphIdArray. Example: segCount 4, seg 1, offset 8 gives 1 +
                // (value - start).
                int index = cmap.IdRangeOffs[seg] / 2 + (value - cmap.StartCount[seg]) - (segCount - seg);
                // A zero entry means a missing glyph, and the delta is applied only to non-zero
                // entries.
                if (cmap.GlyphIdArray[index] == 0)
                    return 0;
                return (cmap.GlyphIdArray[index] + cmap.IdDelta[seg]) & 0xFFFF;
            }
            catch
            {
                this.GetType();
                throw;
            }
        }

        /// <summary>
        /// Gets the advance width of a glyph scaled to 1000 units per em.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GlyphIndexToPdfWidth(int glyphIndex)
        {
            try
            {
                int numberOfHMetrics = FontFace.Hhea.NumberOfHMetrics;
                int unitsPerEm = FontFace.Head.UnitsPerEm;

                // Glyphs past the last hmtx entry share that entry's advance width.
                if (glyphIndex >= numberOfHMetrics)
                    glyphIndex = numberOfHMetrics - 1;

                int width = FontFace.Hmtx.Metrics[glyphIndex].AdvanceWidth;

                if (unitsPerEm == 1000)
                    return width;
                // Integer division truncates: 1229 units at 2048 per em gives 600.
                return width * 1000 / unitsPerEm;
            }
            catch (Exception)
            {
                this.GetType();
                throw;
            }
        }

        /// <summary>
        /// Gets the advance width of a glyph in font design units.
        /// </summary>
        /// <param name="glyphIndex">The glyph index.</param>
        /// <returns>System.Int32.</returns>
        public int GlyphIndexToWidth(int glyphIndex)
        {
            try
            {
                int numberOfHMetrics = FontFace.Hhea.NumberOfHMetrics;

                // Same clamping as GlyphIndexToPdfWidth, but the width stays in design units.
                if (glyphIndex >= numberOfHMetrics)
                    glyphIndex = numberOfHMetrics - 1;

                return FontFace.Hmtx.Metrics[glyphIndex].AdvanceWidth;
            }
            catch (Exception)
            {
                this.GetType();
                throw;
            }
        }

        /// <summary>
        /// Gets the width of a character scaled to 1000 units per em.
        /// </summary>
        /// <param name="value">The character.</param>
        /// <returns>System.Int32.</returns>
        public int CharCodeToPdfWidth(char value)
        {
            // Unmapped characters resolve to glyph 0, so they get that glyph's width.
            int glyphIndex = CharCodeToGlyphIndex(value);
            return GlyphIndexToPdfWidth(glyphIndex);
        }

        /// <summary>
        /// Gets a value indicating whether the font face is bold.
        /// </summary>
        public override bool IsBoldFace
        {
            get
            {
                return FontFace.OS2.IsBold;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the font face is italic.
        /// </summary>
        public override bool IsItalicFace
        {
            get
            {
                return FontFace.OS2.IsItalic;
            }
        }
    }
}

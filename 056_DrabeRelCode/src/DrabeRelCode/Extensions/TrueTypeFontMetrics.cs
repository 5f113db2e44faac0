/*
 * Builds font metrics from parsed font tables held in fontData and fills a width table for
 * single-byte codes. Each constructor first obtains fontData, either by parsing raw bytes, taking
 * it from an existing font object, or using data passed in. It then sets ixpagq and calls
 * InitializeMetrics, which reads only from fontData and so must run after it is assigned.
 * InitializeMetrics chooses one of three sets of vertical values, then fills charWidths by
 * decoding each byte code to a character and passing it through GetGlyphIndex and GetGlyphWidth.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class TrueTypeFontMetrics : wbbpxq
    {
        /// <summary>
        /// Holds the parsed tables that every metric and lookup here reads; it is dereferenced
        /// throughout, so it must be set before InitializeMetrics runs.
        /// </summary>
        internal wbbpxw fontData;
        /// <summary>
        /// Indexed by byte code and filled once in InitializeMetrics; nothing here refreshes it
        /// after construction.
        /// </summary>
        public int[] charWidths;


        internal TrueTypeFontMetrics(string name, string fontName, byte[] fontBytes)
            : base(name)
        {
            fontData = new wbbpxw(fontBytes, fontName);
            // Only when fontName contains the marker text and mheltl.jvorbo is non-empty is the
            // stored name rebuilt from an optional prefix and the mheltl parts.
            if (fontName.Contains(wbbqea.ivdtrb("䈺\u0902\u0903\u0900ं॔ଵ⻈⧄⳥耇e", 59904)))
            {
                if (fontData.mheltl != null && fontData.mheltl.jvorbo.Length != 0)
                {
                    string familyName = string.Empty;
                    // The prefix is kept only when the searched character sits at exactly one
                    // position; otherwise familyName stays empty and the result starts with the
                    // separator text.
                    if (fontName.IndexOf((char)wbbqdx.ivdtqr(131)) == wbbqdx.ivdtqr(77))
                    {
                        familyName = fontName.Substring(wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(77));
                    }
                    fontName = string.Concat(familyName, wbbqea.ivdtrb("叞䧾㌣䆌൳椌䣺彟䙙䶃倨䒖⓯䠘⍑㤥⼓\u05ff椃❠检㗘㦝德伹䢚慰ౕ⠱䏪\u09ff", 61713), fontData.mheltl.jvorbo);
                    if (fontData.mheltl.jvorbp.Length != 0)
                    {
                        fontName = string.Concat(fontName, wbbqea.ivdtrb("桞䦾⍌\u232f৪属椈捣⽊ॿ吴ल櫨儲倏⋵㙕԰⛑夒⢠㸀\u05ff植奣伔፬偾呰䑈", 59846), fontData.mheltl.jvorbp);
                    }
                }
            }
            ixpagq = fontName;
            InitializeMetrics();
        }

        public TrueTypeFontMetrics(string name, wbbqax font)
            : base(name)
        {
            // Reuses data the given font has already parsed, so no bytes are parsed here.
            fontData = font.viwrav.aaekxr;
            ixpagq = font.Name;
            InitializeMetrics();
        }

        public TrueTypeFontMetrics(string name, string fontName, wbbpzn fontFile, wbbpxw data, wbbqak options)
            : base(name)
        {
            fontData = data;
            ixpagq = fontName;
            InitializeMetrics();
        }

        private void InitializeMetrics()
        {
            int i = default, j = default;
            ixpags = fontData.mheltr.jvordf;
            ixpahh = fontData.mheltn.jvoqzr;
            ixpahi = fontData.mheltn.jvoqzp;
            ixpahf = fontData.mheltn.jvoqzq;
            ixpagx = fontData.mheltq.jvorch;
            ixpaha = fontData.mheltr.jvordh;
            ixpagz = fontData.mheltr.jvordg;
            ixpahb = fontData.mheltn.jvoqzl;
            ixpahg = fontData.mheltn.jvoqzo;
            ixpagy = fontData.mheltq.jvorcg;
            ixpagw = wbbqdx.ivdtqr(3);

            // All three mheltq values being zero makes that set count as absent, which rules out
            // the first branch and also changes the fallback below.
            bool typoMetricsEmpty = fontData.mheltq.jvorcs == 0
                && fontData.mheltq.jvorct == 0
                && fontData.mheltq.jvorcu == 0;
            // The first branch also needs a flag bit in jvorcp to be set.
            bool useTypoMetrics = (uint)(fontData.mheltq.jvorcp & wbbqdx.ivdtqr(55)) > (uint)wbbqdx.ivdtqr(3);

            if (!typoMetricsEmpty && useTypoMetrics)
            {
                int typoAscender = fontData.mheltq.jvorcs;
                j = fontData.mheltq.jvorcu;
                i = fontData.mheltq.jvorct;
                // Example: jvorcs 800, jvorct -200, jvorcu 90 gives ixpagn 200, ixpagl 890 and
                // ixpagv 1090.
                ixpagn = -i;
                ixpagv = typoAscender + j - i;
                ixpagl = typoAscender + j;
            }
            else
            {
                int ascender = fontData.mhelto.jvoqzx;
                int descender = Math.Abs(fontData.mhelto.jvoqzy);
                int lineGap = Math.Max((short)wbbqdx.ivdtqr(3), fontData.mhelto.jvoqzz);
                if (!typoMetricsEmpty)
                {
                    int winAscent = fontData.mheltq.jvorcv;
                    int winDescent = Math.Abs((int)fontData.mheltq.jvorcw);
                    ixpagl = winAscent;
                    ixpagn = winDescent;
                    // Takes the larger total. Example: lineGap 0, ascender 900, descender 250
                    // gives 1150, while winAscent 900 and winDescent 200 give 1100, so ixpagv is
                    // 1150.
                    ixpagv = Math.Max(lineGap + ascender + descender, winAscent + winDescent);
                }
                else
                {
                    ixpagl = ascender;
                    ixpagn = descender;
                    ixpagv = ascender + descender + lineGap;
                }
            }

            // ixpagu is whatever ixpagv exceeds ixpagl plus ixpagn by. It is always zero in the
            // first branch, equals lineGap in the last branch, and is 50 in the example above.
            int height = ixpagl + ixpagn;
            ixpagu = ixpagv - height;

            // The value is used only when the table's jvoqzd is high enough and the field is
            // non-zero; otherwise it falls back to ixpagl.
            if (fontData.mheltq.jvoqzd >= wbbqdx.ivdtqr(9) && fontData.mheltq.jvorda != 0)
            {
                ixpagm = fontData.mheltq.jvorda;
            }
            else
            {
                ixpagm = ixpagl;
            }

            if (fontData.mheltq.jvoqzd >= wbbqdx.ivdtqr(9) && fontData.mheltq.jvorcz != 0)
            {
                ixpahe = fontData.mheltq.jvorcz;
            }
            else
            {
                // The int cast truncates toward zero.
                ixpahe = (int)(wbbqdx.ivdtqu(177) * ixpagl);
            }

            Encoding encoding = wbbpte.uhondn;
            byte[] array = new byte[wbbqdx.ivdtqr(17)];
            bool symbolFont = fontData.mhelth.jvoqzf;
            charWidths = new int[wbbqdx.ivdtqr(17)];
            for (int k = wbbqdx.ivdtqr(3); k < wbbqdx.ivdtqr(17); k += wbbqdx.ivdtqr(2))
            {
                // The array is shared across iterations; each pass writes slot k and decodes just
                // that one byte.
                array[k] = (byte)k;
                char c = (char)k;
                string text = encoding.GetString(array, k, wbbqdx.ivdtqr(2));
                // An empty decode leaves c as the raw code.
                if (text.Length != 0 && text[wbbqdx.ivdtqr(3)] != c)
                {
                    c = text[wbbqdx.ivdtqr(3)];
                }
                if (symbolFont)
                {
                    // Because `|` binds more loosely than `&`, the masked jvorcq bits are ORed
                    // into c.
                    c = (char)(c | fontData.mheltq.jvorcq & wbbqdx.ivdtqr(1686));
                }
                int glyph = GetGlyphIndex(c);
                charWidths[k] = GetGlyphWidth(glyph);
            }
        }

        internal int ScaleByUnitsPerEm(double value)
        {
            // Math.Round uses banker's rounding by default, so exact halves go to the even
            // integer.
            return (int)Math.Round(value * wbbqdx.ivdtqu(14) / fontData.mheltn.jvoqzl);
        }

        public int GetGlyphIndex(char ch)
        {
            wbbpyb cmap = fontData.mhelth.jvoqzg;
            int segCount = cmap.jvoqyt / wbbqdx.ivdtqr(9);
            int segment = wbbqdx.ivdtqr(3);
            // This is a linear scan that stops at the first segment whose jvoqyx bound is at least
            // ch.
            for (; segment < segCount; segment += wbbqdx.ivdtqr(2))
            {
                if (ch <= cmap.jvoqyx[segment])
                {
                    break;
                }
            }
            if (ch < cmap.jvoqyy[segment])
            {
                return wbbqdx.ivdtqr(3);
            }
            if (cmap.jvoqza[segment] == 0)
            {
                // Because `+` binds tighter than `&`, the sum is masked, which wraps it.
                return ch + cmap.jvoqyz[segment] & wbbqdx.ivdtqr(247);
            }
            // This converts the segment's jvoqza offset into a position in jvoqzc relative to the
            // current segment.
            int index = cmap.jvoqza[segment] / wbbqdx.ivdtqr(9) + (ch - cmap.jvoqyy[segment]) - (segCount - segment);
            if (cmap.jvoqzc[index] == 0)
            {
                return wbbqdx.ivdtqr(3);
            }
            return cmap.jvoqzc[index] + cmap.jvoqyz[segment] & wbbqdx.ivdtqr(247);
        }

        public int GetGlyphWidth(int glyph)
        {
            int metricCount = fontData.mhelto.jvoram;
            int unitsPerEm = fontData.mheltn.jvoqzl;
            // Glyph numbers past mhelto.jvoram are clamped to a fixed entry near the end of the
            // table.
            if (glyph >= metricCount)
            {
                glyph = metricCount - wbbqdx.ivdtqr(2);
            }
            int advance = fontData.mheltp.jvorap[glyph].jvoran;
            if (unitsPerEm == wbbqdx.ivdtqr(65))
            {
                return advance;
            }
            // Rescales the advance to a fixed unit count using integer division, which truncates.
            // The step is skipped when unitsPerEm already matches.
            return advance * wbbqdx.ivdtqr(65) / unitsPerEm;
        }

        /// <summary>
        /// Applies the same clamp as GetGlyphWidth but returns the advance without rescaling.
        /// </summary>
        public int GetRawAdvanceWidth(int glyph)
        {
            int metricCount = fontData.mhelto.jvoram;
            if (glyph >= metricCount)
            {
                glyph = metricCount - wbbqdx.ivdtqr(2);
            }
            return fontData.mheltp.jvorap[glyph].jvoran;
        }

        /// <summary>
        /// Skips the encoding and symbol adjustment used in InitializeMetrics, so the result can
        /// differ from the charWidths entry for the same code.
        /// </summary>
        public int GetCharWidth(char ch)
        {
            int glyph = GetGlyphIndex(ch);
            return GetGlyphWidth(glyph);
        }

        public override bool qudsse
        {
            // Read from fontData on each access rather than copied during InitializeMetrics.
            get
            {
                return fontData.mheltq.xoerqb;
            }
        }

        public override bool qudssf
        {
            get
            {
                return fontData.mheltq.xoerqc;
            }
        }
    }
}

/*
 * Builds a metrics object from parsed data held in gauuco. Each constructor sets gauuco and the
 * name ekdxnv, then calls LoadMetrics. LoadMetrics copies values into the inherited ekdx* fields,
 * derives ascent, descent and line spacing, and fills gauucp with one width per code. Width
 * lookups first pass a character through ubaxww, a segmented character-to-glyph map search, and
 * then through one of the advance methods, which clamp glyph indexes at or beyond the glyph count.
 * The first constructor may rebuild the name from strings in gauuco.usjanh before metrics load.
 */
using System;
using Newtonsoft.Json;
using System.Text;
using System.Linq;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytdej : kytdee
    {
        internal kytdek gauuco;
        public int[] gauucp;
        /// <summary>
        /// Parses fontData into a new kytdek. When fontName contains a marker string and
        /// usjanh.euxaly is non-empty, the name becomes an optional prefix, a separator and euxaly,
        /// followed by a second separator and euxalz when euxalz is non-empty.
        /// </summary>
        internal kytdej(String key, string fontName, byte[] fontData) : base(key)
        {
            try
            {
                gauuco = new kytdek(fontData, fontName);
                if (fontName.Contains(kytdko.bpqyoa("", 59437)))
                {
                    if (gauuco.usjanh != null)
                    {
                        if (gauuco.usjanh.euxaly.Length != 0)
                        {
                            String prefix = String.Empty;
                            // The leading part of fontName is kept as the prefix only when the
                            // searched character sits at one specific index; otherwise the prefix
                            // stays empty.
                            if (fontName.IndexOf((char) kytdkl.bpqynq(51)) == kytdkl.bpqynq(99))
                            {
                                prefix = fontName.Substring(kytdkl.bpqynq(3), kytdkl.bpqynq(99));
                            }

                            fontName = prefix + kytdko.bpqyoa("", 60214) + gauuco.usjanh.euxaly;
                            if (gauuco.usjanh.euxalz.Length != 0)
                            {
                                fontName = fontName + kytdko.bpqyoa("", 61829) + gauuco.usjanh.euxalz;
                            }
                        }
                    }
                }
                ekdxnv = fontName;
                LoadMetrics();
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// Reuses the already-parsed source.thgcmc.qtimga and source.Name, so no parsing happens
        /// here.
        /// </summary>
        public kytdej(String key, kytdhl source) : base(key)
        {
            gauuco = source.thgcmc.qtimga;
            ekdxnv = source.Name;
            LoadMetrics();
        }
        public kytdej(String key, String fontName, kytdgb parent, kytdek fontFile, kytdgy context) : base(key)
        {
            gauuco = fontFile;
            ekdxnv = fontName;
            LoadMetrics();
        }
        /// <summary>
        /// Reads usjann, usjanj, usjanm, usjank, usjanl and usjand from gauuco, so each must be
        /// populated before this runs.
        /// </summary>
        private void LoadMetrics()
        {
            int descender = default, lineGap = default;

            ekdxnx = gauuco.usjann.euxanp;
            ekdxon = gauuco.usjanj.euxajz;
            ekdxog = gauuco.usjanj.euxajv;
            ekdxoc = gauuco.usjanm.euxamr;
            ekdxoe = gauuco.usjann.euxanq;
            ekdxom = gauuco.usjanj.euxakb;
            ekdxol = gauuco.usjanj.euxajy;
            ekdxob = kytdkl.bpqynq(3);
            ekdxof = gauuco.usjann.euxanr;
            ekdxod = gauuco.usjanm.euxamq;
            bool hasAscender = false;
            if (gauuco.usjanm.euxanc != 0)
            {
                ekdxok = gauuco.usjanj.euxaka;
                hasAscender = true;
            }

            // emptyFlag is 1 or 0 only when no flag was set above and euxand is zero; every other
            // case gets bpqynq(3)'s value.
            int emptyFlag;
            if (!hasAscender && gauuco.usjanm.euxand == 0)
            {
                emptyFlag = gauuco.usjanm.euxane == kytdkl.bpqynq(3) ? 1 : 0;
            }
            else
            {
                emptyFlag = kytdkl.bpqynq(3);
            }

            bool metricsEmpty = emptyFlag != 0;
            bool selectionFlagSet = (uint) (gauuco.usjanm.euxamz & kytdkl.bpqynq(77)) > (uint) kytdkl.bpqynq(3);
            // Both operands are evaluated because & does not short-circuit; this branch needs
            // metricsEmpty, as 0 or 1, to equal bpqynq(3)'s value and the masked bit to be set in
            // euxamz.
            if ((metricsEmpty ? 1 : 0) == kytdkl.bpqynq(3) & selectionFlagSet)
            {
                int ascender = gauuco.usjanm.euxanc;
                lineGap = gauuco.usjanm.euxane;
                descender = gauuco.usjanm.euxand;
                // With ascender 800, lineGap 100 and descender -200, ekdxnq is 900, ekdxns is 200
                // and ekdxoa is 1100.
                ekdxnq = ascender + lineGap;
                ekdxns = -descender;
                ekdxoa = ascender + lineGap - descender;
            }
            else
            {
                // The usjank descent is made positive, and a negative gap is raised to bpqynq(3)'s
                // value by Math.Max.
                int ascent = gauuco.usjank.euxakh;
                int descent = System.Math.Abs(gauuco.usjank.euxaki);
                short gap = System.Math.Max((short) kytdkl.bpqynq(3), gauuco.usjank.euxakj);
                if (!metricsEmpty)
                {
                    int winAscent = gauuco.usjanm.euxanf;
                    int winDescent = System.Math.Abs((int) gauuco.usjanm.euxang);
                    ekdxnq = winAscent;
                    ekdxns = winDescent;
                    // Line spacing takes the larger sum; ascent 750, descent 250 and gap 0 against
                    // winAscent 900 and winDescent 300 gives 1200.
                    ekdxoa = System.Math.Max(gap + ascent + descent, winAscent + winDescent);
                }
                else
                {
                    ekdxnq = ascent;
                    ekdxns = descent;
                    ekdxoa = ascent + descent + gap;
                }
            }

            // ekdxnz is the spacing left beyond ekdxnq + ekdxns; ascent 750, descent 250 and gap
            // 50 in the last branch leave 50.
            int height = ekdxnq + ekdxns;
            int leading = ekdxoa - height;
            ekdxnz = leading;
            // euxank and euxanj are used only when euxajn reaches bpqynq(9) and the value is
            // nonzero; otherwise ekdxnr falls back to ekdxnq, and ekdxoj to ekdxnq scaled by
            // bpqynt(179) and truncated.
            if (gauuco.usjanm.euxajn >= kytdkl.bpqynq(9) && gauuco.usjanm.euxank != 0)
            {
                ekdxnr = gauuco.usjanm.euxank;
            }
            else
            {
                ekdxnr = ekdxnq;
            }

            if (gauuco.usjanm.euxajn >= kytdkl.bpqynq(9) && gauuco.usjanm.euxanj != 0)
            {
                ekdxoj = gauuco.usjanm.euxanj;
            }
            else
            {
                ekdxoj = (int) (kytdkl.bpqynt(179) * ekdxnq);
            }

            // Each code is decoded through kytczs.oyghcm. bytes[code] holds the code itself, so
            // the slice read from index code starts with it, and a differing decoded character
            // replaces the raw code.
            Encoding encoding = kytczs.oyghcm;
            byte[] bytes = new byte[kytdkl.bpqynq(17)];
            bool symbolic = gauuco.usjand.euxajp;
            gauucp = new int[kytdkl.bpqynq(17)];
            for (int code = kytdkl.bpqynq(3); code < kytdkl.bpqynq(17); code += kytdkl.bpqynq(2))
            {
                bytes[code] = (byte) code;
                char character = (char) code;
                String text = encoding.GetString(bytes, code, kytdkl.bpqynq(2));
                if (text.Length != 0 && text[kytdkl.bpqynq(3)] != character)
                {
                    character = text[kytdkl.bpqynq(3)];
                }

                // For symbolic data, the bits of usjanm.euxana selected by the bpqynq(1688) mask
                // are ORed into the character before lookup.
                if (symbolic)
                {
                    character = (char) (character | gauuco.usjanm.euxana & kytdkl.bpqynq(1688));
                }

                int glyph = ubaxww(character);
                // gauucp[code] holds the ubaxwy-scaled advance of the glyph mapped from that code.
                gauucp[code] = ubaxwy(glyph);
            }
        }

        /// <summary>
        /// Scales value by bpqynt(14) over usjanj.euxajv; Math.Round defaults to rounding midpoints
        /// to even.
        /// </summary>
        internal int ubaxwv(double value)
        {
            return (int) System.Math.Round(value * kytdkl.bpqynt(14) / gauuco.usjanj.euxajv);
        }

        /// <summary>
        /// Segments are scanned in order, stopping at the first whose euxajh entry is not below the
        /// character.
        /// </summary>
        public int ubaxww(char character)
        {
            int segmentCount, segment, glyphOffset, glyphIndex;
            try
            {
                kytdep map = gauuco.usjand.euxajq;
                segmentCount = map.euxajd / kytdkl.bpqynq(9);
                segment = kytdkl.bpqynq(3);
                while (segment < segmentCount)
                {
                    if (character <= map.euxajh[segment])
                    {
                        break;
                    }

                    segment += kytdkl.bpqynq(2);
                }

                // A character below the segment's euxaji start maps to bpqynq(3)'s value; a zero
                // euxajk adds euxajj and masks the result; otherwise euxajm is indexed.
                if (character < map.euxaji[segment])
                {
                    glyphIndex = kytdkl.bpqynq(3);
                }
                else if (map.euxajk[segment] == 0)
                {
                    glyphIndex = (character + map.euxajj[segment]) & kytdkl.bpqynq(256);
                }
                else
                {
                    // The offset combines euxajk divided by bpqynq(9), the character's distance
                    // from the segment start, and minus the count of segments from this one to the
                    // end; a zero euxajm entry also maps to bpqynq(3)'s value.
                    glyphOffset = map.euxajk[segment] / kytdkl.bpqynq(9) + (character - map.euxaji[segment]) - (segmentCount - segment);
                    if (map.euxajm[glyphOffset] == 0)
                    {
                        glyphIndex = kytdkl.bpqynq(3);
                    }
                    else
                    {
                        glyphIndex = (map.euxajm[glyphOffset] + map.euxajj[segment]) & kytdkl.bpqynq(256);
                    }
                }
            }
            catch
            {
                throw;
            }

            return glyphIndex;
        }

        /// <summary>
        /// Returns advance * size / unitsPerEm as a double, so advance 500 at size 12 with 1000
        /// units per em gives 6.0.
        /// </summary>
        public double ubaxwx(int glyph, double size)
        {
            int unitsPerEm;
            double width;
            try
            {
                int glyphCount = gauuco.usjank.euxakw;
                unitsPerEm = gauuco.usjanj.euxajv;
                if (glyph >= glyphCount)
                {
                    // Indexes at or past the glyph count are replaced by glyphCount - bpqynq(2)
                    // before the array access.
                    glyph = glyphCount - kytdkl.bpqynq(2);
                }

                width = gauuco.usjanl.euxakz[glyph].euxakx * size / unitsPerEm;
            }
            catch (Exception e)
            {
                throw;
            }

            return width;
        }

        /// <summary>
        /// Rescales the integer advance to bpqynq(87) units per em with truncating integer
        /// division, skipping the arithmetic when the units already match.
        /// </summary>
        public int ubaxwy(int glyph)
        {
            int glyphCount;
            int unitsPerEm, advance, width;
            try
            {
                glyphCount = gauuco.usjank.euxakw;
                if (glyph >= glyphCount)
                {
                    glyph = glyphCount - kytdkl.bpqynq(2);
                }

                unitsPerEm = gauuco.usjanj.euxajv;
                advance = gauuco.usjanl.euxakz[glyph].euxakx;
                if (unitsPerEm != kytdkl.bpqynq(87))
                {
                    width = advance * kytdkl.bpqynq(87) / unitsPerEm;
                }
                else
                {
                    width = advance;
                }
            }
            catch (Exception e)
            {
                throw;
            }

            return width;
        }

        /// <summary>
        /// Returns the unscaled advance in the data's own units, with the same index clamping.
        /// </summary>
        public int ubaxwz(int glyph)
        {
            try
            {
                ushort glyphCount = gauuco.usjank.euxakw;
                if (glyph >= glyphCount)
                {
                    glyph = glyphCount - kytdkl.bpqynq(2);
                }

                return gauuco.usjanl.euxakz[glyph].euxakx;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Combines the character lookup with the scaled width, the same steps LoadMetrics uses per
        /// code, but without the encoding or symbolic adjustments.
        /// </summary>
        public int ubaxxa(char character)
        {
            int glyph = ubaxww(character);
            return ubaxwy(glyph);
        }

        /// <summary>
        /// jkvlwl and jkvlwm pass through usjanm.oxrrmx and usjanm.oxrrmy unchanged.
        /// </summary>
        public override bool jkvlwl
        {
            get { return gauuco.usjanm.oxrrmx; }
        }

        public override bool jkvlwm
        {
            get { return gauuco.usjanm.oxrrmy; }
        }
    }
}

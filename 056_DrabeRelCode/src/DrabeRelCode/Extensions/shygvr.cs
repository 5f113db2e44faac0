/*
 * Builds metrics for the object named by suxmfp and a table of advance values for character codes.
 * Each constructor sets suxmfp and aokocd and then calls LoadMetrics. LoadMetrics copies values
 * from suxmfp's sub-objects into the inherited aokoc* and aokob* fields, choosing between two sets
 * of vertical values. It then fills suxmfq by passing each code through the encoding, ysxkbs and
 * ysxkbu. Because the other members read suxmfp, it must be set before LoadMetrics runs.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions {
    internal sealed class shygvr : shygvm {
        internal shygvs suxmfp;
        public int[] suxmfq;

        internal shygvr(string name, string fontName, byte[] fontData) : base(name) {
            try {
                suxmfp = new shygvs(fontData, fontName);
                // Only when fontName contains this marker string is the name rebuilt from an
                // optional prefix, joeril and, if present, joerim.
                if (fontName.Contains(shyhme.dpdmfv("X", 58874))) {
                    if (suxmfp.ivokjf != null) {
                        if (suxmfp.ivokjf.joeril.Length != 0) {
                            string text = string.Empty;
                            // The prefix is kept only when the marker character is found at
                            // exactly this position; otherwise text stays empty and the new name
                            // starts with the separator.
                            if (fontName.IndexOf((char)shyhmb.dpdmfl(131)) == shyhmb.dpdmfl(73)) {
                                text = fontName.Substring(shyhmb.dpdmfl(3), shyhmb.dpdmfl(73));
                            }
                            fontName = string.Concat(text, shyhme.dpdmfv("X", 62307), suxmfp.ivokjf.joeril);
                            if (suxmfp.ivokjf.joerim.Length != 0) {
                                fontName = string.Concat(fontName, shyhme.dpdmfv("X", 63179), suxmfp.ivokjf.joerim);
                            }
                        }
                    }
                }
                aokocd = fontName;
                LoadMetrics();
            } catch (Exception) {
                GetType();
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        public shygvr(string name, shygyt font) : base(name) {
            try {
                // Reuses the suxmfp held by the given shygyt rather than reading any data, so both
                // objects refer to the same value.
                suxmfp = font.ltvrwy.ebvnjy;
                aokocd = font.Name;
                LoadMetrics();
            } catch {
                GetType();
                throw;
            }
        }

        public shygvr(string name, string fontName, shygxj source, shygvs fontFile, shygyg options) : base(name) {
            suxmfp = fontFile;
            aokocd = fontName;
            LoadMetrics();
        }

        /// <summary>
        /// Needs suxmfp fully set, since every field here is read from its sub-objects.
        /// </summary>
        private void LoadMetrics() {
            aokocf = suxmfp.ivokjl.joerkc;
            aokocj = shyhmb.dpdmfl(3);
            aokock = suxmfp.ivokjk.joerje;
            aokocl = suxmfp.ivokjk.joerjd;
            aokocm = suxmfp.ivokjl.joerkd;
            aokocn = suxmfp.ivokjl.joerke;
            aokoco = suxmfp.ivokjh.joergi;
            aokocs = suxmfp.ivokjh.joergn;
            aokoct = suxmfp.ivokjh.joergl;
            aokocu = suxmfp.ivokjh.joergo;
            aokocv = suxmfp.ivokjh.joergm;
            // joerjr decides this flag only when joerjp and joerjq are both zero; otherwise the
            // flag comes from a fixed shyhmb value.
            bool noTypoMetrics = suxmfp.ivokjk.joerjp == 0 && suxmfp.ivokjk.joerjq == 0
                ? suxmfp.ivokjk.joerjr == shyhmb.dpdmfl(3)
                : shyhmb.dpdmfl(3) != 0;
            // The flag is set when the masked bits of joerjm are non-zero in an unsigned
            // comparison.
            bool useTypoMetrics = (uint)(suxmfp.ivokjk.joerjm & shyhmb.dpdmfl(51)) > (uint)shyhmb.dpdmfl(3);
            // The non-short-circuit & evaluates both sides. Example: joerjp 800, joerjq -200,
            // joerjr 100 gives aokoby 900, aokoca 200 and aokoci 1100.
            if (((noTypoMetrics ? 1 : 0) == shyhmb.dpdmfl(3)) & useTypoMetrics) {
                int typoAscender = suxmfp.ivokjk.joerjp;
                int typoDescender = suxmfp.ivokjk.joerjq;
                int typoLineGap = suxmfp.ivokjk.joerjr;
                aokoby = typoAscender + typoLineGap;
                aokoca = -typoDescender;
                aokoci = typoAscender + typoLineGap - typoDescender;
            } else {
                int ascender = suxmfp.ivokji.joergu;
                int descender = Math.Abs(suxmfp.ivokji.joergv);
                int lineGap = Math.Max((short)shyhmb.dpdmfl(3), suxmfp.ivokji.joergw);
                // Example: winAscent 1000, winDescent 300, ascender 900, descender 250 and lineGap
                // 50 give max(1200, 1300), so aokoci is 1300.
                if (!noTypoMetrics) {
                    int winAscent = suxmfp.ivokjk.joerjs;
                    int winDescent = Math.Abs((int)suxmfp.ivokjk.joerjt);
                    aokoby = winAscent;
                    aokoca = winDescent;
                    aokoci = Math.Max(lineGap + ascender + descender, winAscent + winDescent);
                } else {
                    aokoby = ascender;
                    aokoca = descender;
                    aokoci = ascender + descender + lineGap;
                }
            }
            // The leading is whatever aokoci exceeds the ascent plus descent. It is zero in the
            // typo branch, because aokoci there is exactly that sum.
            int height = aokoby + aokoca;
            int leading = aokoci - height;
            aokoch = leading;
            // joerjw is used only when joerga reaches the threshold and joerjw is non-zero;
            // otherwise aokocr is a fixed fraction of aokoby.
            if (suxmfp.ivokjk.joerga >= shyhmb.dpdmfl(9) && suxmfp.ivokjk.joerjw != 0) {
                aokocr = suxmfp.ivokjk.joerjw;
            } else {
                aokocr = (int)(shyhmb.dpdmfo(164) * aokoby);
            }
            if (suxmfp.ivokjk.joerga >= shyhmb.dpdmfl(9) && suxmfp.ivokjk.joerjx != 0) {
                aokobz = suxmfp.ivokjk.joerjx;
            } else {
                aokobz = aokoby;
            }
            Encoding encoding = shygra.tvjyuy;
            // One byte buffer is reused. Each pass writes code i into slot i and decodes from that
            // offset.
            byte[] array = new byte[shyhmb.dpdmfl(17)];
            bool symbolic = suxmfp.ivokjb.joergc;
            suxmfq = new int[shyhmb.dpdmfl(17)];
            for (int i = shyhmb.dpdmfl(3); i < shyhmb.dpdmfl(17); i += shyhmb.dpdmfl(2)) {
                array[i] = (byte)i;
                char c = (char)i;
                string decoded = encoding.GetString(array, i, shyhmb.dpdmfl(2));
                // An empty decode leaves c as the raw code, and a decode that gives a different
                // character replaces it.
                if (decoded.Length != 0 && decoded[shyhmb.dpdmfl(3)] != c) {
                    c = decoded[shyhmb.dpdmfl(3)];
                }
                if (symbolic) {
                    // For symbolic data, the masked joerjn bits are ORed into the character before
                    // it is looked up.
                    c = (char)(c | (suxmfp.ivokjk.joerjn & shyhmb.dpdmfl(1686)));
                }
                int glyph = ysxkbs(c);
                suxmfq[i] = ysxkbu(glyph);
            }
        }

        /// <summary>
        /// Scales value by a fixed shyhmb factor divided by the joergi units and rounds to the
        /// nearest integer.
        /// </summary>
        internal int ysxkbr(double value) {
            return (int)Math.Round(value * shyhmb.dpdmfo(160) / suxmfp.ivokjh.joergi);
        }

        /// <summary>
        /// Scans the segment end values in joerfu until one is not below character. Characters
        /// below that segment's joerfv start give the fixed fallback result.
        /// </summary>
        public int ysxkbs(char character) {
            try {
                shygvx table = suxmfp.ivokjb.joergd;
                int segmentCount = table.joerfq / shyhmb.dpdmfl(9);
                int segment = shyhmb.dpdmfl(3);
                while (segment < segmentCount && character > table.joerfu[segment]) {
                    segment += shyhmb.dpdmfl(2);
                }
                if (character < table.joerfv[segment]) {
                    return shyhmb.dpdmfl(3);
                }
                if (table.joerfx[segment] != 0) {
                    // The offset in joerfx, divided by the constant, is relative to the segment's
                    // own slot. Subtracting the remaining segment count turns it into an index
                    // into joerfz.
                    int index = table.joerfx[segment] / shyhmb.dpdmfl(9) + (character - table.joerfv[segment]) - (segmentCount - segment);
                    if (table.joerfz[index] != 0) {
                        return (table.joerfz[index] + table.joerfw[segment]) & shyhmb.dpdmfl(247);
                    }
                } else {
                    return (character + table.joerfw[segment]) & shyhmb.dpdmfl(247);
                }
                return shyhmb.dpdmfl(3);
            } catch {
                GetType();
                throw;
            }
        }

        public double ysxkbt(int glyph, double size) {
            try {
                int glyphCount = suxmfp.ivokji.joerhj;
                // Out-of-range glyph numbers are clamped to a fixed offset below glyphCount
                // instead of throwing.
                if (glyph >= glyphCount) {
                    glyph = glyphCount - shyhmb.dpdmfl(2);
                }
                int unitsPerEm = suxmfp.ivokjh.joergi;
                // Example: advance 500, size 12 and unitsPerEm 1000 return 6.
                return suxmfp.ivokjj.joerhm[glyph].joerhk * size / unitsPerEm;
            } catch (Exception) {
                GetType();
                throw;
            }
        }

        public int ysxkbu(int glyph) {
            try {
                int glyphCount = suxmfp.ivokji.joerhj;
                int unitsPerEm = suxmfp.ivokjh.joergi;
                if (glyph >= glyphCount) {
                    glyph = glyphCount - shyhmb.dpdmfl(2);
                }
                int advance = suxmfp.ivokjj.joerhm[glyph].joerhk;
                // When unitsPerEm already equals the target scale, the raw advance is returned.
                // Otherwise integer division truncates the scaled value.
                if (unitsPerEm == shyhmb.dpdmfl(62)) {
                    return advance;
                }
                return advance * shyhmb.dpdmfl(62) / unitsPerEm;
            } catch (Exception) {
                GetType();
                throw;
            }
        }

        /// <summary>
        /// Returns the unscaled advance, with the same clamping as ysxkbu.
        /// </summary>
        public int ysxkbv(int glyph) {
            try {
                ushort glyphCount = suxmfp.ivokji.joerhj;
                if (glyph >= glyphCount) {
                    glyph = glyphCount - shyhmb.dpdmfl(2);
                }
                return suxmfp.ivokjj.joerhm[glyph].joerhk;
            } catch (Exception) {
                GetType();
                throw;
            }
        }

        /// <summary>
        /// Maps a character to its glyph and then to its scaled advance, so unmapped characters get
        /// the fallback glyph's advance.
        /// </summary>
        public int ysxkbw(char character) {
            return ysxkbu(ysxkbs(character));
        }

        public override bool forolt {
            get {
                return suxmfp.ivokjk.aqsefk;
            }
        }

        public override bool forolu {
            get {
                return suxmfp.ivokjk.aqsefl;
            }
        }
    }
}

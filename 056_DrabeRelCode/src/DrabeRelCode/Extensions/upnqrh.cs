/*
 * Wraps parsed font data (upnqri) as a upnqrc entry. Each constructor assigns pmqwcp and the name
 * ovsumz, then calls LoadMetrics, which copies vertical metrics from pmqwcp's tables into
 * inherited fields and fills pmqwcq with one width per single-byte code. A width comes from
 * chaining agatsn, which maps a character to a glyph through segment tables, with agatsp, which
 * reads that glyph's advance and rescales it by the wibgtt field. All of these read pmqwcp
 * directly, so it must be set before LoadMetrics runs, and any exception is rethrown unchanged.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqrh : upnqrc
    {
        /// <summary>
        /// Source of every metric and glyph lookup in this class; each constructor assigns it
        /// before LoadMetrics.
        /// </summary>
        internal upnqri pmqwcp;
        /// <summary>
        /// Width per byte code, indexed by the code itself; LoadMetrics rebuilds it.
        /// </summary>
        public int[] pmqwcq;

        internal upnqrh(string key, string fontName, byte[] fontData)
            : base(key)
        {
            string _text = default;
            {
                try
                {
                    pmqwcp = new upnqri(fontData, fontName);

                    // The name is rewritten only when it contains the marker and toffhe.wibgvw is
                    // non-empty; otherwise the caller's fontName is kept as given.
                    if (fontName.Contains(upnrhr.qvqupl("坈块垈垝", 0xeb3f)))
                    {
                        if (pmqwcp.toffhe != null
                            && pmqwcp.toffhe.wibgvw.Length != 0)
                        {
                            _text = string.Empty;
                            // The prefix is kept only when the first occurrence of that character
                            // sits exactly at the position that also serves as the substring
                            // length; otherwise _text stays empty and the new name starts with the
                            // separator.
                            if (fontName.IndexOf((char)upnrho.qvqupb(0x82)) == upnrho.qvqupb(0x49))
                            {
                                _text = fontName.Substring(upnrho.qvqupb(0x3), upnrho.qvqupb(0x49));
                            }
                            fontName = string.Concat(_text, upnrhr.qvqupl("垜坙坔垏", 0xeb68), pmqwcp.toffhe.wibgvw);
                            // The second part and its separator are appended only when wibgvx is
                            // non-empty.
                            if (pmqwcp.toffhe.wibgvx.Length != 0)
                            {
                                fontName = string.Concat(fontName, upnrhr.qvqupl("垜坘坧垏", 0xec59),
                                    pmqwcp.toffhe.wibgvx);
                            }
                        }
                    }
                    ovsumz = fontName;
                    LoadMetrics();
                }
                catch (Exception)
                {
                    GetType();
                    throw;
                }
            }
        }

        public upnqrh(string key, upnquj source) : base(key)
        {
            {
                try
                {
                    // Reuses the font data already held by source instead of parsing bytes again.
                    pmqwcp = source.jnxyyb.dbcjpy;
                    ovsumz = source.Name;
                    LoadMetrics();
                    return;
                }
                catch
                {
                    GetType();
                    throw;
                }
            }
        }

        /// <summary>
        /// Takes a ready font object; format and options are not read here.
        /// </summary>
        public upnqrh(string key, string fontName, upnqsz format, upnqri fontFile, upnqtw options) : base(key)
        {
            pmqwcp = fontFile;
            ovsumz = fontName;
            LoadMetrics();
        }

        private void LoadMetrics()
        {
            ovsunb = pmqwcp.toffhk.wibgxn;
            ovsunp = pmqwcp.toffhg.wibgtw;
            ovsuni = pmqwcp.toffhk.wibgxo;
            ovsunj = pmqwcp.toffhk.wibgxp;
            ovsuno = pmqwcp.toffhg.wibgty;
            ovsunf = upnrho.qvqupb(0x3);
            ovsunq = pmqwcp.toffhg.wibgtz;
            ovsunh = pmqwcp.toffhj.wibgwo;
            ovsung = pmqwcp.toffhj.wibgwp;
            ovsunr = pmqwcp.toffhg.wibgtx;
            ovsunk = pmqwcp.toffhg.wibgtt;

            // When wibgxa and wibgxb are both zero, flag depends on wibgxc; otherwise it is the
            // fixed result of the constant comparison.
            bool flag = (pmqwcp.toffhj.wibgxa == 0 && pmqwcp.toffhj.wibgxb == 0)
                ? pmqwcp.toffhj.wibgxc == upnrho.qvqupb(0x3)
                : upnrho.qvqupb(0x3) != 0;
            bool flag2 = (uint)(pmqwcp.toffhj.wibgwx & upnrho.qvqupb(0x33)) > (uint)upnrho.qvqupb(0x3);
            if ((flag ? 1 : 0) == upnrho.qvqupb(0x3) && flag2)
            {
                int num4 = pmqwcp.toffhj.wibgxa;
                int num2 = pmqwcp.toffhj.wibgxb;
                int num5 = pmqwcp.toffhj.wibgxc;
                ovsumu = num4 + num5;
                ovsumw = -num2;
                // Example: wibgxa 800, wibgxb -200 and wibgxc 90 give ovsumu 890, ovsumw 200 and
                // ovsune 1090.
                ovsune = num4 + num5 - num2;
            }
            else
            {
                int num6 = pmqwcp.toffhh.wibguf;
                int num7 = Math.Abs(pmqwcp.toffhh.wibgug);
                int num8 = Math.Max((short)upnrho.qvqupb(0x3), pmqwcp.toffhh.wibguh);
                // With flag false, the line height is the larger of the toffhh sum and the toffhj
                // sum, and ascent and descent come from toffhj.
                if (!flag)
                {
                    int num9 = pmqwcp.toffhj.wibgxd;
                    int num10 = Math.Abs((int)pmqwcp.toffhj.wibgxe);
                    ovsune = Math.Max(num8 + num6 + num7, num9 + num10);
                    ovsumu = num9;
                    ovsumw = num10;
                }
                else
                {
                    ovsumu = num6;
                    ovsumw = num7;
                    ovsune = num6 + num7 + num8;
                }
            }

            // ovsund holds what is left of the line height after ascent plus descent. In the
            // example above, 1090 - (890 + 200) leaves 0.
            int num14 = ovsumu + ovsumw;
            ovsund = ovsune - num14;

            // wibgxi is used only when the wibgtl version field is high enough and the value is
            // non-zero; otherwise ovsumv falls back to the ascent.
            if (pmqwcp.toffhj.wibgtl >= upnrho.qvqupb(0x9) && pmqwcp.toffhj.wibgxi != 0)
            {
                ovsumv = pmqwcp.toffhj.wibgxi;
            }
            else
            {
                ovsumv = ovsumu;
            }

            if (pmqwcp.toffhj.wibgtl >= upnrho.qvqupb(0x9) && pmqwcp.toffhj.wibgxh != 0)
            {
                ovsunn = pmqwcp.toffhj.wibgxh;
            }
            else
            {
                // The fallback is a fixed fraction of the ascent, truncated toward zero by the
                // cast.
                ovsunn = (int)(upnrho.qvqupe(0xa4) * ovsumu);
            }

            System.Text.Encoding encoding = upnqmq.dvfhky;
            byte[] array = new byte[upnrho.qvqupb(0x11)];
            bool flag3 = pmqwcp.toffha.wibgtn;
            pmqwcq = new int[upnrho.qvqupb(0x11)];
            // Each pass writes one byte at its own index and decodes just that byte, so the
            // character mapped is the encoding's reading of the code. The same code only replaces
            // it when decoding yields nothing.
            for (int num6 = upnrho.qvqupb(0x3); num6 < upnrho.qvqupb(0x11); num6 += upnrho.qvqupb(0x2))
            {
                array[num6] = (byte)num6;
                char c = (char)num6;
                string @string = encoding.GetString(array, num6, upnrho.qvqupb(0x2));
                if (@string.Length != 0 && @string[upnrho.qvqupb(0x3)] != c)
                {
                    c = @string[upnrho.qvqupb(0x3)];
                }
                // When toffha.wibgtn is set, masked bits of wibgwy are ORed into the character
                // before the glyph lookup.
                if (flag3)
                {
                    c = (char)(c | (pmqwcp.toffhj.wibgwy & upnrho.qvqupb(0x696)));
                }
                int num11 = agatsn(c);
                pmqwcq[num6] = agatsp(num11);
            }
        }

        internal int agatsm(double value)
        {
            // Rounds value scaled by a constant and divided by wibgtt, the same divisor agatsp
            // uses.
            return (int)Math.Round((value * upnrho.qvqupe(0xa0)) / (pmqwcp.toffhg.wibgtt));
        }

        public int agatsn(char character)
        {
            int segmentCount = 0; int segment = 0;
            upnqrn tableData;
            int index;
            int glyph;
            try
            {
                tableData = pmqwcp.toffha.wibgto;
                // The count is the wibgtb field divided by a constant, and it bounds the linear
                // search below.
                segmentCount = tableData.wibgtb / upnrho.qvqupb(0x9);
                segment = upnrho.qvqupb(0x3);
                // Finds the first segment whose upper bound wibgtf is at or above the character.
                for (; segment < segmentCount; segment += upnrho.qvqupb(0x2))
                {
                    if (character <= tableData.wibgtf[segment])
                    {
                        break;
                    }
                }
                // A character below the segment's lower bound wibgtg has no glyph and gets the
                // fallback value.
                if (character < tableData.wibgtg[segment])
                {
                    glyph = upnrho.qvqupb(0x3);
                }
                else if (tableData.wibgti[segment] == 0)
                {
                    // A zero wibgti means no index table: the glyph is the character plus the
                    // wibgth offset, masked.
                    glyph = (character + tableData.wibgth[segment]) & upnrho.qvqupb(0xf7);
                }
                else
                {
                    // The offset in wibgti is converted to entries, the character's distance from
                    // the segment start is added, and the entries left from this segment to the
                    // end are subtracted. The result locates the entry in wibgtk relative to this
                    // segment's own slot.
                    index = tableData.wibgti[segment] / upnrho.qvqupb(0x9)
                        + (character - tableData.wibgtg[segment]) - (segmentCount - segment);
                    // A zero entry in wibgtk maps to the fallback glyph; a non-zero entry gets
                    // wibgth added and is masked.
                    if (tableData.wibgtk[index] == 0)
                    {
                        glyph = upnrho.qvqupb(0x3);
                    }
                    else
                    {
                        glyph = (tableData.wibgtk[index] + tableData.wibgth[segment]) & upnrho.qvqupb(0xf7);
                    }
                }
            }
            catch
            {
                GetType();
                throw;
            }
            return glyph;
        }

        public int agatsp(int glyph)
        {
            int unitsPerEm = 0; int width = 0;
            try
            {
                int metricCount = pmqwcp.toffhh.wibguu;
                unitsPerEm = pmqwcp.toffhg.wibgtt;
                // Glyph numbers at or past the wibguu count are clamped to a fixed distance below
                // it, so they reuse a trailing entry. Negative values are not clamped.
                if (!(glyph < metricCount))
                {
                    glyph = metricCount - upnrho.qvqupb(0x2);
                }
                int advance = pmqwcp.toffhi.wibgux[glyph].wibguv;
                // Equal units skip the scaling. Otherwise advance times the target units is
                // divided by wibgtt, with integer truncation.
                if (unitsPerEm == upnrho.qvqupb(0x3e))
                {
                    width = advance;
                }
                else
                {
                    width = advance * upnrho.qvqupb(0x3e) / unitsPerEm;
                }
            }
            catch (Exception)
            {
                GetType();
                throw;
            }
            return width;
        }

        /// <summary>
        /// Same clamping as agatsp, but it returns the raw advance without rescaling.
        /// </summary>
        public int agatsq(int glyph)
        {
            try
            {
                ushort count = pmqwcp.toffhh.wibguu;
                int metricCount = count;
                if (!(glyph < metricCount))
                {
                    glyph = metricCount - upnrho.qvqupb(0x2);
                }
                return pmqwcp.toffhi.wibgux[glyph].wibguv;
            }
            catch (Exception)
            {
                GetType();
                throw;
            }
        }

        /// <summary>
        /// Width of a character in the scaled units that LoadMetrics stores in pmqwcq.
        /// </summary>
        public int agatsr(char character)
        {
            var a = agatsn(character);
            return agatsp(a);
        }

        /// <summary>
        /// Passes through toffhj.cqhclk unchanged.
        /// </summary>
        public override bool ovsuns
        {
            get
            {
                return pmqwcp.toffhj.cqhclk;
            }
        }

        /// <summary>
        /// Passes through toffhj.cqhcll unchanged.
        /// </summary>
        public override bool ovsunt
        {
            get
            {
                return pmqwcp.toffhj.cqhcll;
            }
        }
    }
}

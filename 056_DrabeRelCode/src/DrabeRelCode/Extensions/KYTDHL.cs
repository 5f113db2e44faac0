/*
 * Describes one font at a given size and style, and holds the metrics read for it. A font is built
 * either from a family name, which ResolveFamily turns into a kytdhr through kytdhr.fvnspw, or
 * from a FontFamily or system Font, which ResolveFont turns into one through kytdhr.fvnspx. Both
 * paths end in LoadMetrics, which reads a kytdej through kytddt.mnqogb and copies ascent, descent,
 * em height and line spacing into fields. wigpar and thgcmm then scale those metrics by the em
 * size. Style flags are read back from the kytdgb bits that wigpau sets for Bold, Italic,
 * Strikeout and Underline.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    internal sealed class kytdhl
    {
        private int ascent;
        private int descent;
        private int lineSpacing;
        private kytdej metrics;
        private readonly double size;
        private string familyName;
        private kytdhn fontMetrics;
        private kytdhr fontInfo;
        private bool flagged;
        private kytdgy options;
        private string tag;
        private readonly kytdgb style;
        /// <summary>
        /// Backing field for thgcmg, the em height that wigpar divides by.
        /// </summary>
        internal int yuxaey;
        internal bool yuxaez;
        internal kytdgo yuxafa;
        private readonly FontFamily fontFamily;
        private Font font;
        /// <summary>
        /// Scales the line spacing from font units to em size, as lineSpacing * size / emHeight;
        /// for example 2355 * 12 / 2048 gives about 13.80. A finite result needs thgcmg to be
        /// non-zero, and thgcmg is set only by LoadMetrics.
        /// </summary>
        public double wigpar()
        {
            return thgcmk * this.size / (double)thgcmg;
        }
        /// <summary>
        /// yuxaez and yuxafa must be set before ResolveFamily runs, because it reads them to choose
        /// which kytddw constructor to use. The public constructors leave yuxaez false, so only
        /// this constructor passes settings through.
        /// </summary>
        internal kytdhl(string name, double emSize, kytdgb fontStyle, kytdgy fontOptions, kytdgo settings)
        {
            familyName = name;
            size = emSize;
            yuxaez = kytdkl.bpqynq(2) != 0;
            style = fontStyle;
            options = fontOptions;
            yuxafa = settings;

            ResolveFamily();
        }

        public kytdhl(string name, double emSize)
            : this(name, emSize, (kytdgb)kytdkl.bpqynq(3), new kytdgy(kytddy.nqblmv))
        {
        }

        public kytdhl(string name, double emSize, kytdgb fontStyle)
            : this(name, emSize, fontStyle, new kytdgy(kytddy.nqblmv))
        {
        }

        public kytdhl(string name, double emSize, kytdgb fontStyle, kytdgy fontOptions)
        {
            familyName = name;
            size = emSize;
            style = fontStyle;
            options = fontOptions;

            ResolveFamily();
        }

        [Obsolete("Use GetHeight() without parameter.")]
        public double wigpas(kytdhu graphics)
        {
            throw new InvalidOperationException(kytdko.bpqyoa("\uFFFF擀桂紈垎泐烘", 59051));
        }

        public bool thgcmh
        {
            get
            {
                // True when the style carries the bit that wigpau sets for a Bold system font.
                return ((int)style & kytdkl.bpqynq(2)) == kytdkl.bpqynq(2);
            }
        }

        public int thgcmi
        {
            get
            {
                return ascent;
            }
            internal set
            {
                ascent = value;
            }
        }

        public int thgcmj
        {
            get
            {
                return descent;
            }
            internal set
            {
                descent = value;
            }
        }

        public int thgcmk
        {
            get
            {
                return lineSpacing;
            }
            internal set
            {
                lineSpacing = value;
            }
        }

        /// <summary>
        /// Reads the metrics through kytddt.mnqogb, which receives this instance, so fontInfo must
        /// already be resolved. thgcmg is filled here before anything calls wigpar. The kytdhn
        /// receives the same kytdej fields, and its ninth to eleventh metrics all get the same
        /// constant.
        /// </summary>
        private void LoadMetrics()
        {
            metrics = (kytdej)kytddt.mnqogb(this);
            thgcmj = metrics.ekdxns;
            thgcmi = metrics.ekdxnq;
            thgcmg = metrics.ekdxog;
            fontMetrics = new kytdhn(metrics.ekdxnv, metrics.ekdxog, metrics.ekdxnq, metrics.ekdxns, metrics.ekdxnz, metrics.ekdxoa, metrics.ekdxnr, metrics.ekdxoj, metrics.ekdxob, kytdkl.bpqynq(3), kytdkl.bpqynq(3), kytdkl.bpqynq(3), metrics.ekdxoe, metrics.ekdxof, metrics.ekdxoc, metrics.ekdxod);
            thgcmk = metrics.ekdxoa;
        }

        private void ResolveFamily()
        {
            var familySettings = yuxaez ? new kytddw(style, yuxafa) : new kytddw(style);
            // Compares the family name case-insensitively and swaps one fixed name for another
            // before the lookup, so familyName (thgcmb) can differ from the name the caller
            // passed.
            if (StringComparer.OrdinalIgnoreCase.Compare(familyName, kytdko.bpqyoa("\uf506髢鮀钅", 60530)) == 0)
                familyName = kytdko.bpqyoa("\uff19骢［釥", 57677);
            fontInfo = kytdhr.fvnspw(familyName, familySettings);
            LoadMetrics();
        }

        private string DebuggerDisplay
        {
            get
            {
                // Puts Name and the em size into two slots of the array and formats it with the
                // invariant culture, so the debugger text does not depend on locale.
                object[] array = new object[kytdkl.bpqynq(9)];
            array[kytdkl.bpqynq(3)] = Name;
                array[kytdkl.bpqynq(2)] = thgcmq;
                return string.Format(CultureInfo.InvariantCulture, kytdko.bpqyoa("\uf5e0骦胛鬿\ue285웨㕐", 61749), array);
            }
        }

        internal kytdej thgclz
        {
            get
            {
                return metrics;
            }
            private set
            {
                metrics = value;
            }
        }

        internal string thgcma
        {
            get
            {
                // Comes from the resolved font info, unlike thgcmb, which returns the possibly
                // substituted requested name.
                return fontInfo.qtimfz;
            }
        }

        internal string thgcmb
        {
            get
            {
                return familyName;
            }
        }

        internal kytdhr thgcmc
        {
            get
            {
                return fontInfo;
            }
        }

        internal bool thgcmd
        {
            get
            {
                return flagged;
            }
            set
            {
                flagged = value;
            }
        }

        internal string thgcme
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        internal bool thgcmf
        {
            get
            {
                // When options is null this returns a fixed value instead of creating options as
                // thgcmp does. Otherwise it compares options.obepwn with one flag value.
                return options == null ? kytdkl.bpqynq(3) != 0 : (int)options.obepwn == kytdkl.bpqynq(2);
            }
        }

        internal int thgcmg
        {
            get
            {
                return yuxaey;
            }
            private set
            {
                yuxaey = value;
            }
        }

        [Browsable(false)]
        public kytdhm thgcml
        {
            get
            {
                return fontInfo.qtimgd;
            }
        }

        [Browsable(false)]
        public int thgcmm
        {
            get
            {
                // Rounds the scaled line spacing up to a whole number, so 13.80 becomes 14.
                return (int)Math.Ceiling(wigpar());
            }
        }

        public bool thgcmn
        {
            get
            {
                // Tests the bit that wigpau sets for Italic.
                return ((int)style & kytdkl.bpqynq(9)) == kytdkl.bpqynq(9);
            }
        }

        public kytdhn thgcmo
        {
            get
            {
                return fontMetrics;
            }
        }

        public string Name
        {
            get
            {
                // Goes through fontInfo.qtimgd, a kytdhm whose Name comes from its wrapped kytdgr.
                return fontInfo.qtimgd.Name;
            }
        }

        public kytdgy thgcmp
        {
            get
            {
                // Creates default options on first read and keeps them, so this getter changes
                // state.
                if (options == null)
                {
                    options = new kytdgy();
                }

                return options;
            }
        }

        public double thgcmq
        {
            get
            {
                return size;
            }
        }

        public bool thgcmr
        {
            get
            {
                // Tests the bit that wigpau sets for Strikeout.
                return ((int)style & kytdkl.bpqynq(4)) == kytdkl.bpqynq(4);
            }
        }

        [Browsable(false)]
        public kytdgb thgcms
        {
            get
            {
                return style;
            }
        }

        public bool thgcmt
        {
            get
            {
                // Tests the bit that wigpau sets for Underline.
                return ((int)style & kytdkl.bpqynq(10)) == kytdkl.bpqynq(10);
            }
        }

        public kytdhl(FontFamily family, double emSize, kytdgb fontStyle)
            : this(family, emSize, fontStyle, new kytdgy(kytddy.nqblmv))
        {
        }

        /// <summary>
        /// Storing fontFamily before ResolveFont is what makes ResolveFont build a Font from it.
        /// </summary>
        public kytdhl(FontFamily family, double emSize, kytdgb fontStyle, kytdgy fontOptions)
        {
            familyName = family.Name;
            size = emSize;
            style = fontStyle;
            options = fontOptions;
            fontFamily = family;

            ResolveFont();
        }

        public kytdhl(Font systemFont)
            : this(systemFont, new kytdgy(kytddy.nqblmv))
        {
        }

        public kytdhl(Font systemFont, kytdgy fontOptions)
        {
            // Only fonts whose GraphicsUnit is 0 (World) are accepted; any other unit throws
            // ArgumentException before any field is set.
            if (systemFont.Unit != 0)
            {
                throw new ArgumentException(kytdko.bpqyoa("\uFFFF擀桂紈垎泐烘", 58331));
            }

            font = systemFont;
            style = wigpau(systemFont);
            familyName = systemFont.Name;
            size = systemFont.Size;
            options = fontOptions;

            ResolveFont();
        }

        private void ResolveFont()
        {
            // kytdkh.krjbbl and krjbbn bracket the work, and the finally block makes krjbbn run
            // even when the Font constructor or LoadMetrics throws. In the shown constructors
            // fontInfo is still null here, so it is always derived from the font.
            try
            {
                kytdkh.krjbbl();
                if (fontFamily != null)
                {
                    font = new Font(fontFamily, (float)size, (FontStyle)style, (GraphicsUnit)kytdkl.bpqynq(3));
                }
                if (font != null)
                {
                    // Replaces the caller's name with the family name the Font actually resolved
                    // to.
                    familyName = font.FontFamily.Name;
                }
                if (fontInfo == null)
                {
                    fontInfo = kytdhr.fvnspx(font);
                }
                LoadMetrics();
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }

        public FontFamily thgcmu
        {
            get
            {
                return fontFamily;
            }
        }

        internal Font thgcmv
        {
            get
            {
                return font;
            }
        }

        internal static kytdgb wigpau(Font systemFont)
        {
            // Combines one bit for each system font attribute, and the thgcmh, thgcmn, thgcmr and
            // thgcmt tests read these same bits back.
            return (kytdgb)((systemFont.Bold ? kytdkl.bpqynq(2) : kytdkl.bpqynq(3)) | (systemFont.Italic ? kytdkl.bpqynq(9) : kytdkl.bpqynq(3)) | (systemFont.Strikeout ? kytdkl.bpqynq(4) : kytdkl.bpqynq(3)) | (systemFont.Underline ? kytdkl.bpqynq(10) : kytdkl.bpqynq(3)));
        }

        /// <summary>
        /// The conversion goes through the Font constructor, so converting a font whose Unit is not
        /// World throws ArgumentException.
        /// </summary>
        public static implicit operator kytdhl(Font systemFont)
        {
            return new kytdhl(systemFont);
        }
    }
}

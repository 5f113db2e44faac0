/*
 * Reads the "OS/2" table field by field in declaration order, and the tail of the read depends on
 * Version. The fields up to WinDescent are read for every version. The two code page ranges are
 * read only when Version passes the first check, and XHeight through MaxContext only when it
 * passes the second. Fields not reached keep their zero defaults. IsBold and IsItalic are computed
 * from Selection on each access.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class OS2Table : wbbpxy
    {
        public const string Tag = "OS/2";
        public ushort Version;
        public short AverageCharWidth;
        public ushort WeightClass;
        public ushort WidthClass;
        public ushort EmbeddingType;
        public short SubscriptXSize;
        public short SubscriptYSize;
        public short SubscriptXOffset;
        public short SubscriptYOffset;
        public short SuperscriptXSize;
        public short SuperscriptYSize;
        public short SuperscriptXOffset;
        public short SuperscriptYOffset;
        public short StrikeoutSize;
        public short StrikeoutPosition;
        public short FamilyClass;
        public byte[] Panose;
        public uint UnicodeRange1;
        public uint UnicodeRange2;
        public uint UnicodeRange3;
        public uint UnicodeRange4;
        public string VendorId;
        public ushort Selection;
        public ushort FirstCharIndex;
        public ushort LastCharIndex;
        public short TypoAscender;
        public short TypoDescender;
        public short TypoLineGap;
        public ushort WinAscent;
        public ushort WinDescent;
        public uint CodePageRange1;
        public uint CodePageRange2;
        public short XHeight;
        public short CapHeight;
        public ushort DefaultChar;
        public ushort BreakChar;
        public ushort MaxContext;
        public OS2Table(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 58763))
        {
            Read();
        }
        public void Read()
        {
            try
            {
                // Each reader matches its field's type: xwfdst for ushort, xwfdss for short and
                // xwfdsv for uint. Each call continues from the previous one, so the order must
                // follow the table layout.
                Version = jvoqyn.xwfdst();
                AverageCharWidth = jvoqyn.xwfdss();
                WeightClass = jvoqyn.xwfdst();
                WidthClass = jvoqyn.xwfdst();
                EmbeddingType = jvoqyn.xwfdst();
                SubscriptXSize = jvoqyn.xwfdss();
                SubscriptYSize = jvoqyn.xwfdss();
                SubscriptXOffset = jvoqyn.xwfdss();
                SubscriptYOffset = jvoqyn.xwfdss();
                SuperscriptXSize = jvoqyn.xwfdss();
                SuperscriptYSize = jvoqyn.xwfdss();
                SuperscriptXOffset = jvoqyn.xwfdss();
                SuperscriptYOffset = jvoqyn.xwfdss();
                StrikeoutSize = jvoqyn.xwfdss();
                StrikeoutPosition = jvoqyn.xwfdss();
                FamilyClass = jvoqyn.xwfdss();
                // Panose and VendorId are read with explicit lengths by xwfdtb and xwfdta, and
                // those lengths decide where UnicodeRange1 and Selection start.
                Panose = jvoqyn.xwfdtb(wbbqdx.ivdtqr(15));
                UnicodeRange1 = jvoqyn.xwfdsv();
                UnicodeRange2 = jvoqyn.xwfdsv();
                UnicodeRange3 = jvoqyn.xwfdsv();
                UnicodeRange4 = jvoqyn.xwfdsv();
                VendorId = jvoqyn.xwfdta(wbbqdx.ivdtqr(10));
                Selection = jvoqyn.xwfdst();
                FirstCharIndex = jvoqyn.xwfdst();
                LastCharIndex = jvoqyn.xwfdst();
                TypoAscender = jvoqyn.xwfdss();
                TypoDescender = jvoqyn.xwfdss();
                TypoLineGap = jvoqyn.xwfdss();
                WinAscent = jvoqyn.xwfdst();
                WinDescent = jvoqyn.xwfdst();
                // Returning early here leaves CodePageRange1, CodePageRange2 and the five later
                // fields at zero.
                if (Version < wbbqdx.ivdtqr(2))
                    return;
                CodePageRange1 = jvoqyn.xwfdsv();
                CodePageRange2 = jvoqyn.xwfdsv();
                // A Version between the two thresholds yields the code page ranges but leaves
                // XHeight through MaxContext at zero.
                if (Version < wbbqdx.ivdtqr(9))
                    return;
                XHeight = jvoqyn.xwfdss();
                CapHeight = jvoqyn.xwfdss();
                DefaultChar = jvoqyn.xwfdst();
                BreakChar = jvoqyn.xwfdst();
                MaxContext = jvoqyn.xwfdst();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }
        /// <summary>
        /// Both properties AND Selection with a mask and compare the result as unsigned. The
        /// SelectionFlags enum is not used here, so editing its members does not change IsBold or
        /// IsItalic.
        /// </summary>
        public bool IsBold
        {
            get
            {
                return (uint)(Selection & wbbqdx.ivdtqr(79)) > (uint)wbbqdx.ivdtqr(3);
            }
        }
        public bool IsItalic
        {
            get
            {
                return (uint)(Selection & wbbqdx.ivdtqr(2)) > (uint)wbbqdx.ivdtqr(3);
            }
        }
        /// <summary>
        /// Italic is bit 0 (value 1), Bold is bit 5 (value 32) and Regular is bit 6 (value 64).
        /// Flags allows combinations, for example Bold | Italic is 33.
        /// </summary>
        [Flags]
        public enum SelectionFlags : ushort
        {
            Italic = (1 << 0),
            Bold = (1 << 5),
            Regular = (1 << 6),
        }
    }
}

using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// 'OS/2' table.
    /// </summary>
    internal sealed class Os2Table : kytdem
    {
        public const string Tag = "OS/2";

        /// <summary>
        /// Version number of the OS/2 table.
        /// </summary>
        public ushort Version;

        public bool HasExtendedSelectionFlag
        {
            get { return (FsSelection & kytdkl.bpqynq(57)) != 0; }
        }

        public bool IsItalic
        {
            get { return (FsSelection & (ushort)SelectionFlags.Italic) != 0; }
        }

        /// <summary>
        /// Version 0 fields.
        /// </summary>
        public short XAvgCharWidth;
        public ushort WeightClass;
        public ushort WidthClass;
        public ushort FsType;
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
        public ushort FsSelection;
        public ushort FirstCharIndex;
        public ushort LastCharIndex;
        public short TypoAscender;
        public short TypoDescender;
        public short TypoLineGap;
        public ushort WinAscent;
        public ushort WinDescent;

        /// <summary>
        /// Version 1 fields.
        /// </summary>
        public uint CodePageRange1;
        public uint CodePageRange2;

        /// <summary>
        /// Version 2 fields.
        /// </summary>
        public short XHeight;
        public short CapHeight;
        public ushort DefaultChar;
        public ushort BreakChar;
        public ushort MaxContext;

        [Flags]
        public enum SelectionFlags : ushort
        {
            Italic = 1 << 0,
            UseTypoMetrics = 1 << 5,
            Wws = 1 << 6,
        }

        public Os2Table(kytdek font) : base(font, kytcux.rsnuzh)
        {
            Read();
        }

        public void Read()
        {
            try
            {
                /// type: uint16
                Version = euxaix.dgdipg();

                /// type: int16
                XAvgCharWidth = euxaix.dgdipf();

                /// type: uint16
                WeightClass = euxaix.dgdipg();

                /// type: uint16
                WidthClass = euxaix.dgdipg();

                /// type: uint16
                /// notes: Indicates font embedding licensing rights for the font.
                FsType = euxaix.dgdipg();

                /// type: int16
                SubscriptXSize = euxaix.dgdipf();

                /// type: int16
                SubscriptYSize = euxaix.dgdipf();

                /// type: int16
                SubscriptXOffset = euxaix.dgdipf();

                /// type: int16
                SubscriptYOffset = euxaix.dgdipf();

                /// type: int16
                SuperscriptXSize = euxaix.dgdipf();

                /// type: int16
                SuperscriptYSize = euxaix.dgdipf();

                /// type: int16
                SuperscriptXOffset = euxaix.dgdipf();

                /// type: int16
                SuperscriptYOffset = euxaix.dgdipf();

                /// type: int16
                StrikeoutSize = euxaix.dgdipf();

                /// type: int16
                StrikeoutPosition = euxaix.dgdipf();

                /// type: int16
                FamilyClass = euxaix.dgdipf();

                /// type: uint8[10]
                Panose = euxaix.dgdipo(10);

                /// type: uint32
                /// Bits 0 - 31
                UnicodeRange1 = euxaix.dgdipi();

                /// type: uint32
                /// Bits 32 - 63
                UnicodeRange2 = euxaix.dgdipi();

                /// type: uint32
                /// Bits 64 - 95
                UnicodeRange3 = euxaix.dgdipi();

                /// type: uint32
                /// Bits 96 - 127
                UnicodeRange4 = euxaix.dgdipi();

                /// type: Tag (uint8[4])
                VendorId = euxaix.dgdipn(4);

                /// type: uint16
                /// notes: See the Font selection flags.
                FsSelection = euxaix.dgdipg();

                /// type: uint16
                FirstCharIndex = euxaix.dgdipg();

                /// type: uint16
                LastCharIndex = euxaix.dgdipg();

                /// type: int16
                TypoAscender = euxaix.dgdipf();

                /// type: int16
                TypoDescender = euxaix.dgdipf();

                /// type: int16
                TypoLineGap = euxaix.dgdipf();

                /// type: uint16
                WinAscent = euxaix.dgdipg();

                /// type: uint16
                WinDescent = euxaix.dgdipg();

                if (Version < 1)
                    return;

                /// type: uint32
                CodePageRange1 = euxaix.dgdipi();

                /// type: uint32
                CodePageRange2 = euxaix.dgdipi();

                if (Version < 2)
                    return;

                /// type: int16
                /// notes: Usually the typographic height of the lowercase x
                XHeight = euxaix.dgdipf();

                /// type: int16
                CapHeight = euxaix.dgdipf();

                /// type: uint16
                DefaultChar = euxaix.dgdipg();

                /// type: uint16
                BreakChar = euxaix.dgdipg();

                /// type: uint16
                MaxContext = euxaix.dgdipg();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}

using System;

namespace DrabeRelCode.Extensions
{
    /// <summary> OS2 Table</summary><remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6OS2.html</remarks>
    internal sealed class shygwi : shygvu
    {
        public const string joerfe = "OS/2";

        public ushort joerga;
        public short joerir;
        public ushort joeris;
        public ushort joerit;
        public ushort joeriu;
        public short joeriv;
        public short joeriw;
        public short joerix;
        public short joeriy;
        public short joeriz;
        public short joerja;
        public short joerjb;
        public short joerjc;
        public short joerjd;
        public short joerje;
        public short joerjf;
        public byte[] joerjg;


        public uint joerjh;
        public uint joerji;
        public uint joerjj;
        public uint joerjk;
        // <summary> https://www.microsoft.com/typography/otspec/os2ver0.htm </summary>
        public string joerjl;
        public ushort joerjm;
        public ushort joerjn;
        public ushort joerjo;
        public short joerjp;
        public short joerjq;
        public short joerjr;
        public ushort joerjs;
        public ushort joerjt;
        // <summary> https://docs.microsoft.com/zh-tw/typography/opentype/spec/os2#ul </summary>
        public uint joerju;
        public uint joerjv;

        public short joerjw;

        public short joerjx;
        public ushort joerjy;
        public ushort joerjz;
        public ushort joerka;


        /// <summary>Construct a new OS2 table.</summary>
        /// <param name="font">The TTF font.</param>
        public shygwi(shygvs font)
            : base(font, "OS2 ")
        {
            isqvvl();
        }

        /// <summary> Parses the contents of the "OS/2" table. Assumes the file offset to now be at the
        ///           start of the "OS/2" table. When it's done the file offset will be at the end of
        ///           the "OS/2" table's data.</summary>
        public void isqvvl()
        {
            try
            {
                joerga = joerfk.nqhicu(); // version

                joerir = joerfk.nqhict(); // xAvgCharWidth
                joeris = joerfk.nqhicu(); // usWeightClass
                joerit = joerfk.nqhicu(); // usWidthClass
                joeriu = joerfk.nqhicu(); // fsType
                joeriv = joerfk.nqhict(); // ySubscriptXSize
                joeriw = joerfk.nqhict(); // ySubscriptYSize
                joerix = joerfk.nqhict(); // ySubscriptXOffset
                joeriy = joerfk.nqhict(); // ySubscriptYOffset
                joeriz = joerfk.nqhict(); // ySuperscriptXSize
                joerja = joerfk.nqhict(); // ySuperscriptYSize 
                joerjb = joerfk.nqhict(); // ySuperscriptXOffset 
                joerjc = joerfk.nqhict(); // ySuperscriptYOffset 
                joerjd = joerfk.nqhict(); // yStrikeoutSize
                joerje = joerfk.nqhict(); // yStrikeoutPosition 
                joerjf = joerfk.nqhict(); // sFamilyClass 
                joerjg = joerfk.nqhidc(shyhmb.dpdmfl(15)); // panose

                joerjh = joerfk.nqhicw(); // ulUnicodeRange1 Bits 0-31 
                joerji = joerfk.nqhicw(); // ulUnicodeRange2 Bits 32-63 
                joerjj = joerfk.nqhicw(); // ulUnicodeRange3 Bits 64-95 
                joerjk = joerfk.nqhicw(); // ulUnicodeRange4 Bits 96-127

                joerjl = joerfk.nqhidb(shyhmb.dpdmfl(10)); // achVendID

                joerjm = joerfk.nqhicu(); // fsSelection
                joerjn = joerfk.nqhicu(); // usFirstCharIndex
                joerjo = joerfk.nqhicu(); // usLastCharIndex
                joerjp = joerfk.nqhict(); // sTypoAscender
                joerjq = joerfk.nqhict(); // sTypoDescender
                joerjr = joerfk.nqhict(); // sTypoLineGap
                joerjs = joerfk.nqhicu(); // usWinAscent
                joerjt = joerfk.nqhicu(); // usWinDescent

                if (joerga < shyhmb.dpdmfl(2))
                {
                    return;
                }

                joerju = joerfk.nqhicw(); // ulCodePageRange1 Bits 0-31
                joerjv = joerfk.nqhicw(); // ulCodePageRange2 Bits 32-63

                if (joerga < shyhmb.dpdmfl(9))
                {
                    return;
                }

                joerjw = joerfk.nqhict(); // sxHeight (INT16) The value is expressed in the same units as the em square, and is a positive number in usual cases, while it would be negative for reverse italic.
                joerjx = joerfk.nqhict(); // sCapHeight (INT16) This value is expressed in the same units as the em square, and is a positive number in usual cases, while it would be negative for reverse italic. For typical Latin fonts, sCapHeight value is typically the top of H that aligns with the flat side of O, measured from the baseline.
                joerjy = joerfk.nqhicu(); // usDefaultChar (uint16) This is the Unicode scalar value of to be used for unmapped characters. Fonts not supporting this value should default to U+0000 (to indicate the font is a symbol font). Fonts wishing to indicate U+25CA (LOZENGE diamond) should explicitly assign that character at usDefaultChar.
                joerjz = joerfk.nqhicu(); // usBreakChar (uint16) This is the Unicode value of the character to be used as a delimiter in multiple word layout. Fonts not supporting this value should use U+0020 (blank) as the value of this field.
                joerka = joerfk.nqhicu(); // usMaxContext (uint16) This field is used for optical kerning, particularly in optical text sizing. This value indicates the length in characters of the longest context for which positioning adjustments should be attempted. Common values are 2, which indicates pair kerns, and 3, which indicates trigrams.
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }

        public bool aqsefk
        {
            get
            {
                return ((uint)((joerjm & shyhmb.dpdmfl(75))) > (uint)shyhmb.dpdmfl(3));
            }
        }

        public bool aqsefl
        {
            get
            {
                return ((uint)((joerjm & shyhmb.dpdmfl(2))) > (uint)shyhmb.dpdmfl(3));
            }
        }

        /// <summary>
        /// fsSelection enum
        /// </summary>
        /// <remarks>
        /// https://www.microsoft.com/typography/otspec/os2ver0.htm
        /// </remarks>
        [Flags]
        public enum rbqwvb : ushort
        {
            /// <summary>
            /// Font is italic
            /// </summary>
            isfosw = 1,
            /// <summary>
            /// This bit is used to indicate if the font is either bold or has a weight of 700 or more.
            /// </summary>
            isfosx = 32,
            /// <summary>
            /// This bit is used to indicate if the font is not italic and has a fsSelection value of 400.
            /// </summary>
            isfosy = 64,
        }
    }
}

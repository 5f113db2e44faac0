using System;

namespace DrabeRelCode.Extensions
{
    /// <summary> Maximum Profile</summary><remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6maxp.html</remarks>
    internal sealed class shygwg : shygvu
    {
        public const string joerfe = "maxp";
        public int joerga;
        public ushort joerhx;
        public ushort joerhy;
        public ushort joerhz;
        public ushort joeria;
        public ushort joerib;
        public ushort joeric;
        public ushort joerid;
        public ushort joerie;
        public ushort joerif;
        public ushort joerig;
        public ushort joerih;
        public ushort joerii;
        public ushort joerij;
        public ushort joerik;

        /// <summary>Construct new maximum profile object.</summary>
        /// <param name="font">The TTF font.</param>
        /// <exception cref="InvalidOperationException">When there's a problem in constructing the font object.</exception>
        public shygwg(shygvs font)
            : base(font, "maxp")
        {
            yxxplb();
        }

        /// <summary> Parses the contents of the "maxp" table. Assumes the file offset to now be at the
        ///           start of the "maxp" table. When it's done the file offset will be at the end of
        ///           the "maxp" table's data.</summary>
        public void yxxplb()
        {
            try
            {
                joerga = joerfk.nqhicx();

                joerhx = joerfk.nqhicu(); // numGlyphs 
                joerhy = joerfk.nqhicu(); // maxPoints
                joerhz = joerfk.nqhicu(); // maxContours
                joeria = joerfk.nqhicu(); // maxCompositePoints
                joerib = joerfk.nqhicu(); // maxCompositeContours
                joeric = joerfk.nqhicu(); // maxZones
                joerid = joerfk.nqhicu(); // maxTwilightPoints
                joerie = joerfk.nqhicu(); // maxStorage
                joerif = joerfk.nqhicu(); // maxFunctionDefs
                joerig = joerfk.nqhicu(); // maxInstructionDefs
                joerih = joerfk.nqhicu(); // maxStackElements
                joerii = joerfk.nqhicu(); // maxSizeOfInstructions
                joerij = joerfk.nqhicu(); // maxComponentElements This is the maximum number of simple (i.e. non- compound) glyphs in any composite glyph.
                joerik = joerfk.nqhicu(); // maxComponentDepth This is the maximum number of levels in any composite glyph. If there are no composite glyphs, this value should be set to 1.
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }
    }
}

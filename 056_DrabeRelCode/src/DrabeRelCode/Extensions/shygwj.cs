using System;

namespace DrabeRelCode.Extensions
{
    /// <summary> Postscript Table</summary>
    internal sealed class shygwj : shygvu
    {
        public const string joerfe = "post";
        public int joerkb;
        public float joerkc;
        public short joerkd;
        public short joerke;
        public ulong joerkf;
        public ulong joerkg;
        public ulong joerkh;
        public ulong joerki;
        public ulong joerkj;

        /// <summary> Creates a new "post" table for the given font being read from the font file.</summary>
        /// <remarks>http://developer.apple.com/fonts/TTRefMan/RM06/Chap6post.html</remarks>
        /// <param name="font">The ttf font.</param>
        public shygwj(shygvs font)
            : base(font, "post")
        {
            fkpsuk();
        }

        /// <summary>
        /// Parses the contents of the "post" table. Assumes the file offset to now be at the start 
        /// of the "post" table. When it's done the file offset will be at the end of the "post"
        /// table's data.
        /// </summary>
        public void fkpsuk()
        {
            try
            {
                joerkb = joerfk.nqhicx();
                joerkc = joerfk.nqhicx() / shyhmb.dpdmfn(37);

                joerkd = joerfk.nqhicy(); // underlinePosition
                joerke = joerfk.nqhicy(); // underlineThickness
                joerkf = joerfk.nqhicw(); // isFixedPitch
                joerkg = joerfk.nqhicw(); // minMemType42
                joerkh = joerfk.nqhicw(); // maxMemType42
                joerki = joerfk.nqhicw(); // minMemType1
                joerkj = joerfk.nqhicw(); // maxMemType1
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }
    }
}

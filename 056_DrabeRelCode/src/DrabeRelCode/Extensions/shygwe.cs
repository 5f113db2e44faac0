using System;

namespace DrabeRelCode.Extensions
{
    /// <summary> Horizontal Metric </summary>
    internal sealed class shygwe : shygvu
    {
        public const string joerfe = "----";
        public ushort joerhk;
        public short joerhl;

        /// <summary>
        /// Construct a new hMetric object
        /// </summary>
        /// <param name="font">font</param>
        public shygwe(shygvs font)
            : base(font, "vmtx")
        {
            cbyvgl();
        }

        public void cbyvgl()
        {
            try
            {
                joerhk = joerfk.nqhicz(); // advanceWidth - Advance width, in font design units.
                joerhl = joerfk.nqhicy(); // lsb - Glyph left side bearing, in font design units.
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shygme.wqikjq, ex);
            }
        }
    }
}

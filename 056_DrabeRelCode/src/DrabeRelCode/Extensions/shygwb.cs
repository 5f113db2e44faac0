using System;

namespace DrabeRelCode.Extensions
{
    /// <summary> Horizontal Metric </summary>
    internal sealed class shygwb : shygvu
    {
        public const string joerfe = "----";
        public ushort joerhk;
        public short joerhl;

        /// <summary>
        /// Construct a new hMetric object
        /// </summary>
        /// <param name="font">font</param>
        public shygwb(shygvs font)
            : base(font, shyhme.dpdmfv("", 57470))
        {
            sajgyp();
        }

        public void sajgyp()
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

/*
 * Copies the font's 'fpgm' entry into a byte array. The constructor binds euxaiy to usjanc's entry
 * for the tag, and Read then takes timlwn bytes one at a time through euxaix.dgdipe.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
	/// 'fpgm'
	/// </summary>
    internal sealed class FpgmTable : kytdem
    {
        public const string Tag = "fpgm";

        private byte[] instructions;

        public FpgmTable(kytdek font) : base(font, Tag)
        {
            euxaiy.timlwp = Tag;
            euxaiy = font.usjanc[Tag];
            Read();
        }

        public void Read()
        {
            try
            {
                int length = euxaiy.timlwn;
                // A timlwn of zero yields an empty array and no reads.
                instructions = new byte[length];
                for (int i = 0; i < length; i += 0x1)
                    instructions[i] = euxaix.dgdipe();
            }
            catch (Exception e)
            {

                // Any failure while reading is rethrown with kytcux.urueyu as the message and the
                // original exception as the inner one.
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}

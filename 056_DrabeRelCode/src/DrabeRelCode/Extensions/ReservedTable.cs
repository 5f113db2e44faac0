/*
 * Reads two values from the table passed as kytcux.uqqpqo: a dgdipl result into UnsignedValue,
 * then a dgdipk result into SignedValue. Any failure is wrapped with kytcux.urueyu.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class ReservedTable : kytdem
    {
        public const string Tag = "----";
        public ushort UnsignedValue;
        public short SignedValue;
        
        public ReservedTable(kytdek font) : base(font, kytcux.uqqpqo)
        {
            Read();
        }

        public void Read()
        {
            try
            {
                UnsignedValue = euxaix.dgdipl();
                SignedValue = euxaix.dgdipk();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}

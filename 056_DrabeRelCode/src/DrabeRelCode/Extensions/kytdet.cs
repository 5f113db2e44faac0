/*
 * Reads one pair of values, a UInt16 and then an Int16, from the font's current position. kytdeu
 * builds one per record, so each construction advances the shared position. Read failures are
 * rethrown as InvalidOperationException with kytcux.urueyu.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class kytdet : kytdem
    {
        public const String euxair = "----";
        public UInt16 euxakx;
        public Int16 euxaky;
        public kytdet( kytdek font )
            : base( font, "----" )
        {
            tkkuiy();
        }
        public void tkkuiy()
        {
            try
            {
                euxakx = euxaix.dgdipl();
                euxaky = euxaix.dgdipk();
            }
            catch( Exception exception )
            {
                throw new InvalidOperationException( kytcux.urueyu, exception );
            }
        }
    }
}

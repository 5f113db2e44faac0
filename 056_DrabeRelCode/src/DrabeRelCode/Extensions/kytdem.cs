/*
 * Base for the font table readers: the constructor binds a reader to a kytdek and to a kytdfh
 * record for a table name, reusing the record in font.usjanc when one exists, and points that
 * record's timlwm back at the reader. vdteqk folds a byte array into a 32-bit value, and Clone
 * returns a memberwise copy whose record is re-pointed at the copy.
 */
using System;

namespace DrabeRelCode.Extensions
{
    class kytdem : ICloneable
    {
        internal kytdek euxaix;
        public kytdfh euxaiy;
        public kytdem( kytdek font, String tableName )
        {
            euxaix = font;
            // A null font or an unknown table name gives a new kytdfh, which is not added to
            // usjanc here.
            if( font != null && font.usjanc.ContainsKey( tableName ) )
                euxaiy = font.usjanc[ tableName ];
            else
                euxaiy = ( new kytdfh( tableName ) );
            euxaiy.timlwm = ( this );
        }
        protected virtual kytdem vdteqn()
        {
            var lRtn = ( kytdem ) MemberwiseClone();
            lRtn.euxaiy.timlwo = 0;
            lRtn.euxaiy.timlwm = lRtn;
            return ( lRtn );
        }
        public static UInt32 vdteqk( Byte[] data )
        {
            // Bytes are summed in four lanes by position modulo 4, and each lane is shifted into
            // one byte position; {1,2,3,4,5,6,7,8} gives lanes 6, 8, 10 and 12 and the result
            // 0x06080A0C. The length must be a multiple of 4, or the last pass reads past the end
            // and throws IndexOutOfRangeException; an empty array gives 0.
            UInt32 lTag1 = 0, lTag2 = 0, lTag3 = 0, lTag4 = 0;
            var lCount = data.Length;
            var lIndex = 0;
            while( lIndex < lCount )
            {
                lTag1 = ( lTag1 + data[ lIndex++ ] );
                lTag2 = ( lTag2 + data[ lIndex++ ] );
                lTag3 = ( lTag3 + data[ lIndex++ ] );
                lTag4 = ( lTag4 + data[ lIndex++ ] );
            }
            return ( ( lTag1 << 24 ) + ( lTag2 << 16 ) + ( lTag3 << 8 ) + lTag4 );
        }
        public Object Clone()
        {
            return ( vdteqn() );
        }
        public virtual void vdteql()
        {
        }
        public virtual void vdteqm( kytdfg value )
        {
        }
        public kytdek josuqi => ( euxaix );
    }
}

/*
 * Reads "hmtx" data as a run of kytdet pairs followed by a run of Int16 values. Both counts come
 * from other tables the font holds: usjank.euxakw gives the pair count, and usjang.euxalk minus
 * that count gives the Int16 count. All reads run in sequence from the font's current position.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class kytdeu : kytdem
    {
        public const String euxair = "hmtx";
        public kytdet[] euxakz;
        public Int16[] euxala;
        public kytdeu( kytdek font )
            : base( font, "hmtx" )
        {
            tpaenh();
        }
        public void tpaenh()
        {
            try
            {
                var lAssignable = euxaix.usjank;
                var lAssignable2 = euxaix.usjang;
                // If either table is null, nothing is read and both arrays stay null.
                if( lAssignable != null && lAssignable2 != null )
                {
                    var lCount = lAssignable.euxakw;
                    var lInt32 = lAssignable2.euxalk - lCount;
                    euxakz = new kytdet[ lCount ];
                    for( Int32 lIndex = 0; lIndex < lCount; lIndex++ )
                    {
                        euxakz[ lIndex ] = ( new kytdet( euxaix ) );
                    }
                    // With euxakw 3 and euxalk 5 this reads 3 pairs and 2 Int16 values; a
                    // difference of 0 or less leaves euxala null.
                    if( lInt32 > 0 )
                    {
                        euxala = new Int16[ lInt32 ];
                        for( Int32 lIndex2 = 0; lIndex2 < lInt32; lIndex2 ++ )
                        {
                            euxala[ lIndex2 ] = euxaix.dgdipk();
                        }
                    }
                }
            }
            catch( Exception exception )
            {
                // A failure inside a kytdet arrives already wrapped and is wrapped again here.
                throw new InvalidOperationException( kytcux.urueyu, exception );
            }
        }
    }
}

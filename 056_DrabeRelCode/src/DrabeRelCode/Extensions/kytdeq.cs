/*
 * Reads the cmap table header and its encoding records, picks the first record with platform ID 3
 * and encoding 0 or 1, and parses that subtable into euxajq through kytdep. The font's position is
 * saved at the table start, so record offsets are applied relative to it, and it is restored to
 * just after the chosen record once the subtable has been read.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class kytdeq : kytdem
    {
        public const String euxair = "cmap";
        public UInt16 euxajn;
        public UInt16 euxajo;
        public Boolean euxajp;
        public kytdep euxajq;
        public kytdeq( kytdek font )
            : base( font, "cmap" )
        {
            acdxqx();
        }
        internal void acdxqx()
        {
            try
            {
                var lPosition = euxaix.tpogbc;
                euxajn = ( euxaix.dgdipg() );
                euxajo = ( euxaix.dgdipg() );
                var lFound = false;
                for( int lIndex = 0; lIndex < euxajo; lIndex++ )
                {
                    UInt16 lPlatformID = euxaix.dgdipg();
                    kytdeo lEncodingIdentifier = ( kytdeo ) euxaix.dgdipg();
                    Int32 lOffset = euxaix.dgdiph();
                    var lPosition2 = euxaix.tpogbc;
                    // The break means only the first matching record is used; euxajp is true when
                    // the chosen encoding is 0.
                    if( lPlatformID == ( 3 ) && ( ( Int32 ) lEncodingIdentifier == 0 || ( Int32 ) lEncodingIdentifier == ( 1 ) ) )
                    {
                        euxajp = ( ( Int32 ) lEncodingIdentifier == 0 );
                        // Offsets count from the table start, so a table at 1000 with an offset of
                        // 12 is parsed from 1012.
                        euxaix.tpogbc = ( lPosition + lOffset );
                        euxajq = ( new kytdep( euxaix, lEncodingIdentifier ) );
                        euxaix.tpogbc = lPosition2;
                        lFound = true;
                        break;
                    }
                }
                // This throw is inside the try, so callers see the urueyu wrapper, with the
                // unsupported-encoding exception as its inner exception.
                if( !lFound )
                    throw ( new InvalidOperationException( ( "Unsupported TrueType encoding." ) ) );
            }
            catch( Exception exception )
            {
                throw ( new InvalidOperationException( kytcux.urueyu, exception ) );
            }
        }
    }
}

/*
 * Parses a cmap subtable from the font's current read position: seven leading UInt16 values, then
 * four per-segment arrays, then a trailing array whose length is derived from the header. kytdeq
 * positions the font before constructing this reader. Every value comes from successive reads on
 * euxaix, so the order of the fields here must match the data exactly. Any failure, including a
 * bad derived length, is rethrown as InvalidOperationException with kytcux.urueyu as the message.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class kytdep : kytdem
    {
        public kytdeo euxaiz;
        public UInt16 euxaja;
        public UInt16 euxajb;
        public UInt16 euxajc;
        public UInt16 euxajd;
        public UInt16 euxaje;
        public UInt16 euxajf;
        public UInt16 euxajg;
        public UInt16[] euxajh;
        public UInt16[] euxaji;
        public Int16[] euxajj;
        public UInt16[] euxajk;
        public Int32 euxajl;
        public UInt16[] euxajm;
        public kytdep( kytdek font, kytdeo encoding )
            : base( font, "cmap" )
        {
            // The encoding is stored as passed by the caller and is not read from the data.
            euxaiz = encoding;
            qegkmn();
        }
        internal void qegkmn()
        {
            try
            {
                euxaja = euxaix.dgdipg();
                euxajb = euxaix.dgdipg();
                euxajc = euxaix.dgdipg();
                euxajd = euxaix.dgdipg();
                euxaje = euxaix.dgdipg();
                euxajf = euxaix.dgdipg();
                euxajg = euxaix.dgdipg();
                // The fourth header value is halved to give the segment count. The trailing count
                // takes 16 header bytes and 8 bytes per segment from the second value and halves
                // the rest: a second value of 56 and a fourth of 8 give 4 segments and (56 - (16 +
                // 32)) / 2 = 4 entries.
                var lInt32 = euxajd / 2;
                euxajl = ( euxajb - ( 16 + ( lInt32 * 8 ) ) ) / 2;
                euxajh = new UInt16[ lInt32 ];
                euxaji = new UInt16[ lInt32 ];
                euxajj = new Int16[ lInt32 ];
                euxajk = new UInt16[ lInt32 ];
                // A negative derived count makes this allocation throw, and the catch below
                // rewraps it.
                euxajm = new UInt16[ euxajl ];
                for( var lIndex = 0; lIndex < lInt32; lIndex++ )
                {
                    euxajh[ lIndex ] = euxaix.dgdipg();
                }
                // One UInt16 between the first and second segment arrays is read and discarded so
                // the later arrays start at the right place.
                euxaix.dgdipg();
                for( var lIndex = 0; lIndex < lInt32; lIndex++ )
                {
                    euxaji[ lIndex ] = euxaix.dgdipg();
                }
                for( var lIndex = 0; lIndex < lInt32; lIndex++ )
                {
                    euxajj[ lIndex ] = euxaix.dgdipf();
                }
                for( var lIndex = 0; lIndex < lInt32; lIndex++ )
                {
                    euxajk[ lIndex ] = euxaix.dgdipg();
                }
                for( var lIndex = 0; lIndex < euxajl; lIndex++ )
                {
                    euxajm[ lIndex ] = euxaix.dgdipg();
                }
            }
            catch( Exception exception )
            {
                throw new InvalidOperationException( kytcux.urueyu, exception );
            }
        }
    }
}

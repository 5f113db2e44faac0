/*
 * Reads seventeen values for the "head" table from the font's current position into the public
 * fields, in a fixed order. The reader methods used match each field's type: two Int32, two
 * UInt32, two UInt16, two Int64, four Int16, two UInt16 and three Int16. The constructor binds the
 * reader to the font's "head" record through the base class before reading.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class kytder : kytdem
    {
        public const String euxair = "head";
        public Int32 euxajn;
        public Int32 euxajr;
        public UInt32 euxajs;
        public UInt32 euxajt;
        public UInt16 euxaju;
        public UInt16 euxajv;
        public Int64 euxajw;
        public Int64 euxajx;
        public Int16 euxajy;
        public Int16 euxajz;
        public Int16 euxaka;
        public Int16 euxakb;
        public UInt16 euxakc;
        public UInt16 euxakd;
        public Int16 euxake;
        public Int16 euxakf;
        public Int16 euxakg;
        public kytder( kytdek font )
            : base( font, "head" )
        {
            ekhmuh();
        }
        public void ekhmuh()
        {
            try
            {
                // The reads must stay in this order, because moving one line shifts every later
                // field. A failed read is rethrown as InvalidOperationException carrying
                // kytcux.urueyu.
                euxajn = euxaix.dgdipj();
                euxajr = euxaix.dgdipj();
                euxajs = euxaix.dgdipi();
                euxajt = euxaix.dgdipi();
                euxaju = euxaix.dgdipg();
                euxajv = euxaix.dgdipg();
                euxajw = euxaix.dgdipm();
                euxajx = euxaix.dgdipm();
                euxajy = euxaix.dgdipf();
                euxajz = euxaix.dgdipf();
                euxaka = euxaix.dgdipf();
                euxakb = euxaix.dgdipf();
                euxakc = euxaix.dgdipg();
                euxakd = euxaix.dgdipg();
                euxake = euxaix.dgdipf();
                euxakf = euxaix.dgdipf();
                euxakg = euxaix.dgdipf();
            }
            catch( Exception exception )
            {
                throw new InvalidOperationException( kytcux.urueyu, exception );
            }
        }
    }
}

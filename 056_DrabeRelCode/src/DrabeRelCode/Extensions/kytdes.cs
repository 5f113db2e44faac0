/*
 * Holds the "hhea" values as public fields; the constructor binds the reader to the font's "hhea"
 * record through the base class and then calls tdnvnk to fill the fields.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed partial class kytdes : kytdem
    {
        public const String euxair = "hhea";
        public Int32 euxajn;
        public Int16 euxakh;
        public Int16 euxaki;
        public Int16 euxakj;
        public UInt16 euxakk;
        public Int16 euxakl;
        public Int16 euxakm;
        public Int16 euxakn;
        public Int16 euxako;
        public Int16 euxakp;
        public Int16 euxakq;
        public Int16 euxakr;
        public Int16 euxaks;
        public Int16 euxakt;
        public Int16 euxaku;
        public Int16 euxakv;
        public UInt16 euxakw;
        public kytdes( kytdek font )
            : base( font, "hhea" )
        {
            tdnvnk();
        }
    }
}

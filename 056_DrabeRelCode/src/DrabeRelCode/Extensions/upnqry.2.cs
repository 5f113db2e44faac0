/*
 * Parses the font table tagged "OS/2" into public fields as soon as the object is built. The
 * constructor hands the font and a looked-up name to the base class upnqrk, then calls lnavcj,
 * which fills the fields in declaration order with one read from wibgsv per field. The first value
 * read, wibgtl, is checked against two constants to decide whether the trailing fields are read;
 * when they are not, those fields keep their default of zero. Any failure while reading surfaces
 * as an InvalidOperationException that carries the original exception.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqry : upnqrk
    {
        public const string wibgsp = "OS/2";

        public ushort wibgtl;

        public short wibgwc;

        public ushort wibgwd;

        public ushort wibgwe;

        public ushort wibgwf;

        public short wibgwg;

        public short wibgwh;

        public short wibgwi;

        public short wibgwj;

        public short wibgwk;

        public short wibgwl;

        public short wibgwm;

        public short wibgwn;

        public short wibgwo;

        public short wibgwp;

        public short wibgwq;

        public byte[] wibgwr;

        public uint wibgws;

        public uint wibgwt;

        public uint wibgwu;

        public uint wibgwv;

        public string wibgww;

        public ushort wibgwx;

        public ushort wibgwy;

        public ushort wibgwz;

        public short wibgxa;

        public short wibgxb;

        public short wibgxc;

        public ushort wibgxd;

        public ushort wibgxe;

        public uint wibgxf;

        public uint wibgxg;

        public short wibgxh;

        public short wibgxi;

        public ushort wibgxj;

        public ushort wibgxk;

        public ushort wibgxl;

        public upnqry(upnqri font) : base(font, upnrhr.qvqupl("", 61138))
        {
            lnavcj();
        }

        public void lnavcj()
        {
            try
            {
                // Reads are sequential, so inserting, removing or reordering one shifts every
                // later field. The read kind must match the field type: hfegqa for ushort, hfegpz
                // for short and hfegqc for uint.
                wibgtl = wibgsv.hfegqa();
                wibgwc = wibgsv.hfegpz();
                wibgwd = wibgsv.hfegqa();
                wibgwe = wibgsv.hfegqa();
                wibgwf = wibgsv.hfegqa();
                wibgwg = wibgsv.hfegpz();
                wibgwh = wibgsv.hfegpz();
                wibgwi = wibgsv.hfegpz();
                wibgwj = wibgsv.hfegpz();
                wibgwk = wibgsv.hfegpz();
                wibgwl = wibgsv.hfegpz();
                wibgwm = wibgsv.hfegpz();
                wibgwn = wibgsv.hfegpz();
                wibgwo = wibgsv.hfegpz();
                wibgwp = wibgsv.hfegpz();
                wibgwq = wibgsv.hfegpz();
                // wibgwr takes a byte block and wibgww a string, each of a length given by a
                // constant rather than by the data.
                wibgwr = wibgsv.hfegqi(upnrho.qvqupb(15));
                wibgws = wibgsv.hfegqc();
                wibgwt = wibgsv.hfegqc();
                wibgwu = wibgsv.hfegqc();
                wibgwv = wibgsv.hfegqc();
                wibgww = wibgsv.hfegqh(upnrho.qvqupb(10));
                wibgwx = wibgsv.hfegqa();
                wibgwy = wibgsv.hfegqa();
                wibgwz = wibgsv.hfegqa();
                wibgxa = wibgsv.hfegpz();
                wibgxb = wibgsv.hfegpz();
                wibgxc = wibgsv.hfegpz();
                wibgxd = wibgsv.hfegqa();
                wibgxe = wibgsv.hfegqa();
                // When wibgtl fails this check, reading stops here and wibgxf through wibgxl all
                // stay 0.
                if(wibgtl >= upnrho.qvqupb(2))
                {
                    wibgxf = wibgsv.hfegqc();
                    wibgxg = wibgsv.hfegqc();
                    // A second check on wibgtl gates the last five fields, so they are read only
                    // when both checks pass.
                    if(wibgtl >= upnrho.qvqupb(9))
                    {
                        wibgxh = wibgsv.hfegpz();
                        wibgxi = wibgsv.hfegpz();
                        wibgxj = wibgsv.hfegqa();
                        wibgxk = wibgsv.hfegqa();
                        wibgxl = wibgsv.hfegqa();
                    }
                }
            }
            catch(System.Exception ex)
            {
                // Because the original exception is kept as InnerException, the cause is not lost,
                // and callers only need to catch one exception type.
                throw new System.InvalidOperationException(upnqhu.dfjwga, ex);
            }
        }

        /// <summary>
        /// Each member is a single bit, so members combine, for example yjunsl | yjunsn gives 1 +
        /// 64 = 65.
        /// </summary>
        [System.Flags]
        public enum vdpwxg : ushort
        {
            yjunsl = 1,
            yjunsm = 32,
            yjunsn = 64
        }
    }
}

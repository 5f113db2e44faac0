/*
 * Holds a fixed set of wcrktv values as static readonly fields, all created once by the static
 * constructor. The first, hgsbby, is built directly from a string fetched by wcrmyh.sqfrgm. Each
 * of the other 38 is produced by calling hgsbby.pqtyqd with its own string from that same method.
 * Because every later field depends on hgsbby, its assignment must stay first in the static
 * constructor.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Abstract with only a protected constructor, so the class is never instantiated directly; its
    /// fields are read through the type name or by subclasses.
    /// </summary>
    internal abstract class wcrkyv
    {
        public static readonly wcrktv hgsbby;
        /// <summary>
        /// hgsbbz through hgsbdk hold pqtyqd results taken from hgsbby; being readonly, none can be
        /// reassigned outside the static constructor.
        /// </summary>
        public static readonly wcrktv hgsbbz;
        public static readonly wcrktv hgsbca;
        public static readonly wcrktv hgsbcb;
        public static readonly wcrktv hgsbcc;
        public static readonly wcrktv hgsbcd;
        public static readonly wcrktv hgsbce;
        public static readonly wcrktv hgsbcf;
        public static readonly wcrktv hgsbcg;
        public static readonly wcrktv hgsbch;
        public static readonly wcrktv hgsbci;
        public static readonly wcrktv hgsbcj;
        public static readonly wcrktv hgsbck;
        public static readonly wcrktv hgsbcl;
        public static readonly wcrktv hgsbcm;
        public static readonly wcrktv hgsbcn;
        public static readonly wcrktv hgsbco;
        public static readonly wcrktv hgsbcp;
        public static readonly wcrktv hgsbcq;
        public static readonly wcrktv hgsbcr;
        public static readonly wcrktv hgsbcs;
        public static readonly wcrktv hgsbct;
        public static readonly wcrktv hgsbcu;
        public static readonly wcrktv hgsbcv;
        public static readonly wcrktv hgsbcw;
        public static readonly wcrktv hgsbcx;
        public static readonly wcrktv hgsbcy;
        public static readonly wcrktv hgsbcz;
        public static readonly wcrktv hgsbda;
        public static readonly wcrktv hgsbdb;
        public static readonly wcrktv hgsbdc;
        public static readonly wcrktv hgsbdd;
        public static readonly wcrktv hgsbde;
        public static readonly wcrktv hgsbdf;
        public static readonly wcrktv hgsbdg;
        public static readonly wcrktv hgsbdh;
        public static readonly wcrktv hgsbdi;
        public static readonly wcrktv hgsbdj;
        public static readonly wcrktv hgsbdk;

        protected wcrkyv()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any static field; if any call here throws, the
        /// type fails to initialize and every later access throws TypeInitializationException.
        /// </summary>
        static wcrkyv()
        {
            // Must precede the pqtyqd calls below; moved later, they would call pqtyqd on a null
            // reference.
            hgsbby = new wcrktv(wcrmyh.sqfrgm("", 60119));
            // Each line differs from its neighbours only in the number passed to wcrmyh.sqfrgm and
            // the field it fills.
            hgsbbz = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57736));
            hgsbca = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58632));
            hgsbcb = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62643));
            hgsbcc = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59800));
            hgsbcd = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59373));
            hgsbce = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60192));
            hgsbcf = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60526));
            hgsbcg = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59263));
            hgsbch = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 63322));
            hgsbci = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57668));
            hgsbcj = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58993));
            hgsbck = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60381));
            hgsbcl = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60171));
            hgsbcm = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62986));
            hgsbcn = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59328));
            hgsbco = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58837));
            hgsbcp = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62465));
            hgsbcq = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60725));
            hgsbcr = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59297));
            hgsbcs = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58815));
            hgsbct = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57970));
            hgsbcu = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60554));
            hgsbcv = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 63200));
            hgsbcw = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60863));
            hgsbcx = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58565));
            hgsbcy = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 61957));
            hgsbcz = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58556));
            hgsbda = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62612));
            hgsbdb = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 58098));
            hgsbdc = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57829));
            hgsbdd = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62895));
            hgsbde = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57791));
            hgsbdf = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 61799));
            hgsbdg = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 57774));
            hgsbdh = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62206));
            hgsbdi = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 62068));
            hgsbdj = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 59030));
            // Adding a field means declaring it above and assigning it here, since static readonly
            // fields can be set only in the static constructor or an initializer.
            hgsbdk = hgsbby.pqtyqd(wcrmyh.sqfrgm("", 60590));
        }
    }
}

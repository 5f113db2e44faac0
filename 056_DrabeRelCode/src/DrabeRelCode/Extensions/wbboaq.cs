/*
 * Holds static wbbnps constants built as a tree. jjbdgp and jjbdgw are roots, and the others
 * derive through tbtcux from jjbdgp, jjbdgq or jjbdgr.
 */
using ZXing.PDF417;

namespace DrabeRelCode.Extensions {
    internal abstract class wbboaq {
        public static readonly wbbnps jjbdgp = new wbbnps(wbbqea.ivdtrb("", 61944));
        /// <summary>
        /// Static fields initialize in textual order, so each constant must stay below the one it
        /// extends, or tbtcux is called on a null field.
        /// </summary>
        public static readonly wbbnps jjbdgq = jjbdgp.tbtcux(wbbqea.ivdtrb("", 58754));
        public static readonly wbbnps jjbdgr = jjbdgq.tbtcux(wbbqea.ivdtrb("", 63730));
        public static readonly wbbnps jjbdgs = jjbdgr.tbtcux(wbbqea.ivdtrb("", 63730));
        public static readonly wbbnps jjbdgt = jjbdgr.tbtcux(wbbqea.ivdtrb("", 62275));
        public static readonly wbbnps jjbdgu = jjbdgr.tbtcux(wbbqea.ivdtrb("", 57960));
        public static readonly wbbnps jjbdgv = jjbdgr.tbtcux(wbbqea.ivdtrb("", 61928));
        public static readonly wbbnps jjbdgw = new wbbnps(wbbqea.ivdtrb("", 61079));

        protected wbboaq() {
        }
    }
}

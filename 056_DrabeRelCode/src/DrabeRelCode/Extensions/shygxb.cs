/*
 * Plain record of unsigned and decimal fields plus a kind value of type xsamsl, together with a
 * static lookup that maps a fixed set of input codes to negative results.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class shygxb
    {
        internal uint pamjdn;
        internal uint pamjdo;
        internal decimal pamjdp;
        internal decimal pamjdq;
        internal decimal pamjdr;
        /// <summary>
        /// Defaults to bwcqde, the zero member, until it is assigned.
        /// </summary>
        internal DrabeRelCode.Extensions.shygxb.xsamsl pamjds;
        internal decimal pamjdt;
        internal decimal pamjdu;
        internal decimal pamjdv;
        internal uint pamjdw;
        public shygxb()
        {
        }
        /// <summary>
        /// Maps ten specific inputs to fixed negative values and every other input to -1. For
        /// example, ghauel(127) returns -251, while an unlisted input such as 120 falls through to
        /// the default and returns -1.
        /// </summary>
        internal static int ghauel(int value)
        {
            switch (value)
            {
                case 119:
                    return -21;
                case 121:
                    return -25;
                case 124:
                    return -30;
                case 127:
                    return -251;
                case 131:
                    return -19;
                case 132:
                    return -256;
                case 133:
                    return -254;
                case 135:
                    return -250;
                case 137:
                    return -18;
                case 138:
                    return -249;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Nine members numbered 0 through 8 in order, used as the type of pamjds.
        /// </summary>
        internal enum xsamsl : int
        {
            bwcqde = 0,
            bwcqdf = 1,
            bwcqdg = 2,
            bwcqdh = 3,
            bwcqdi = 4,
            bwcqdj = 5,
            bwcqdk = 6,
            bwcqdl = 7,
            bwcqdm = 8,
        }
    }
}

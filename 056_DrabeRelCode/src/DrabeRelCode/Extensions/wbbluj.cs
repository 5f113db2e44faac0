/*
 * Holds the settings that wbblui.dpvbaz reads: three matrix rows in ogjddx, upper float clamps
 * ogjddy, ogjddz and ogjdea, lower clamps ogjdee, ogjdef and ogjdeg, and integer caps ogjdeb,
 * ogjdec and ogjded.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class wbbluj
    {
        internal float[][] ogjddx;
        internal float ogjddy;
        internal float ogjddz;
        internal float ogjdea;
        // the max
        internal int ogjdeb;
        internal int ogjdec;
        internal int ogjded;
        internal float ogjdee;
        internal float ogjdef;
        internal float ogjdeg;
        internal float ogjdeh;
        internal float ogjdei;
        internal float ogjdej;
        public wbbluj() { }
        /// <summary>
        /// minX is stored in ogjddy, which dpvbaz uses as the red upper clamp, and maxV in ogjdeg,
        /// its blue lower clamp; the row arrays are kept as passed, so later caller changes show
        /// through.
        /// </summary>
        public wbbluj(float[] x0, float[] x1, float[] x2, float minX, float minZ, float minY, int maxX, int maxZ, int maxY, float minU, float minV, float maxV, float maxU, float maxX1, float minX1)
        {
            ogjddx = new float[][] { x0, x1, x2 };
            ogjddy = minX;
            ogjddz = minZ;
            ogjdea = minY;
            ogjdeb = maxX;
            ogjdec = maxZ;
            ogjded = maxY;
            ogjdee = minU;
            ogjdef = minV;
            ogjdeg = maxV;
            ogjdeh = maxU;
            ogjdei = maxX1;
            ogjdej = minX1;
        }
    }
}

/*
 * Converts integer CIELAB values to XYZ relative to a stored white point, then maps XYZ to integer
 * RGB through a display matrix, per-channel clamping and three lookup tables. The two public
 * methods chain: the XYZ from LabToXyz is the input to XyzToRgb, and both read the white point,
 * steps, range and tables from fields.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class CieLabToRgb
    {
        public const int TableRange = 1500;

        private int range;
        private float redStep;
        private float greenStep;
        private float blueStep;
        private float whiteX;
        private float whiteY;
        private float whiteZ;
        private wcrizq display;

        private float[] redTable = new float[TableRange + 1];
        private float[] greenTable = new float[TableRange + 1];
        private float[] blueTable = new float[TableRange + 1];

        public void LabToXyz(int l, int a, int b, out float x, out float y, out float z)
        {
            // An 8-bit l becomes lightness 0..100; l = 255 gives lightness 100, cby = 1 and y =
            // whiteY, and with a = b = 0, x and z also equal the white point.
            float lightness = l * 100.0f / 255.0f;
            float cby;
            // Dark values use the linear segment of the CIELAB curve, and the rest invert the
            // cube.
            if (lightness < 8.856f)
            {
                y = lightness * whiteY / 903.292f;
                cby = 7.787f * (y / whiteY) + 16.0f / 116.0f;
            }
            else
            {
                cby = (lightness + 16.0f) / 116.0f;
                y = whiteY * cby * cby * cby;
            }

            float tmp = a / 500.0f + cby;
            // The a and b channels are split the same way: small values are inverted linearly and
            // larger ones are cubed.
            if (tmp < 0.2069f)
            {
                x = whiteX * (tmp - 0.13793f) / 7.787f;
            }
            else
            {
                x = whiteX * tmp * tmp * tmp;
            }

            tmp = cby - b / 200.0f;
            if (tmp < 0.2069f)
            {
                z = whiteZ * (tmp - 0.13793f) / 7.787f;
            }
            else
            {
                z = whiteZ * tmp * tmp * tmp;
            }
        }

        public void XyzToRgb(float x, float y, float z, out int r, out int g, out int b)
        {
            float yr = display.atrjrr[0][0] * x + display.atrjrr[0][1] * y + display.atrjrr[0][2] * z;
            float yg = display.atrjrr[1][0] * x + display.atrjrr[1][1] * y + display.atrjrr[1][2] * z;
            float yb = display.atrjrr[2][0] * x + display.atrjrr[2][1] * y + display.atrjrr[2][2] * z;

            // Each channel is clamped between its lower and upper display bounds, so its offset
            // from the lower bound is never negative.
            yr = System.Math.Max(yr, display.atrjry);
            yg = System.Math.Max(yg, display.atrjrz);
            yb = System.Math.Max(yb, display.atrjsa);

            yr = System.Math.Min(yr, display.atrjrs);
            yg = System.Math.Min(yg, display.atrjrt);
            yb = System.Math.Min(yb, display.atrjru);

            // The offset divided by the step is truncated to a table index and capped at range.
            int idx = (int)((yr - display.atrjry) / redStep);
            idx = System.Math.Min(range, idx);
            r = RoundToInt(redTable[idx]);

            idx = (int)((yg - display.atrjrz) / greenStep);
            idx = System.Math.Min(range, idx);
            g = RoundToInt(greenTable[idx]);

            idx = (int)((yb - display.atrjsa) / blueStep);
            idx = System.Math.Min(range, idx);
            b = RoundToInt(blueTable[idx]);

            r = System.Math.Min(r, display.atrjrv);
            g = System.Math.Min(g, display.atrjrw);
            b = System.Math.Min(b, display.atrjrx);
        }

        /// <summary>
        /// Rounds half away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
        /// </summary>
        private static int RoundToInt(float value)
        {
            return (int)(value > 0.0f ? value + 0.5 : value - 0.5);
        }
    }
}

/*
 * Turns Lab components into XYZ relative to the reference white fields, and XYZ into capped
 * integer RGB. dpvbay recovers Y from lightness, then X and Z from the two chroma inputs around
 * that Y term, each through a linear segment below a threshold and a cube above it. dpvbaz applies
 * the matrix from settings, clamps each channel to the settings bounds, converts the result into a
 * curve index by dividing by the step, and reads and rounds the curve value.
 */
using System;
namespace DrabeRelCode.Extensions {
    // Converts CIE Lab values to XYZ and XYZ values to RGB
    internal sealed class wbblui
    {
        public const int xjwqti = 1500;

        private int tableLimit;

        private float redStep;
        private float greenStep;
        private float blueStep;

        // reference white
        private float whiteX;
        private float whiteY;
        private float whiteZ;

        private wbbluj settings;

        public void dpvbay(int lightness, int greenRed, int blueYellow, out float x, out float y, out float z)
        {
            float fy;
            // Lightness arrives as an integer and is rescaled to float before the threshold test.
            float l = lightness * wbbqdx.ivdtqt(12) / wbbqdx.ivdtqt(0);

            if (l < wbbqdx.ivdtqt(38))
            {
                y = l * whiteY / wbbqdx.ivdtqt(39);
                fy = wbbqdx.ivdtqt(40) * (y / whiteY) + wbbqdx.ivdtqt(41);
            }
            else
            {
                fy = (l + wbbqdx.ivdtqt(42)) / wbbqdx.ivdtqt(43);
                y = whiteY * fy * fy * fy;
            }

            // X and Z are offset from fy by scaled chroma, added for X and subtracted for Z, and
            // each is then inverted with the same linear-or-cube rule.
            float f = greenRed / wbbqdx.ivdtqt(44) + fy;
            if (f < wbbqdx.ivdtqt(45))
                x = whiteX * (f - wbbqdx.ivdtqt(46)) / wbbqdx.ivdtqt(40);
            else
                x = whiteX * f * f * f;

            f = fy - blueYellow / wbbqdx.ivdtqt(47);
            if (f < wbbqdx.ivdtqt(45))
                z = whiteZ * (f - wbbqdx.ivdtqt(46)) / wbbqdx.ivdtqt(40);
            else
                z = whiteZ * f * f * f;
        }

        public void dpvbaz(float x, float y, float z, out int red, out int green, out int blue)
        {
            float r = settings.ogjddx[wbbqdx.ivdtqr(3)][wbbqdx.ivdtqr(3)] * x + settings.ogjddx[wbbqdx.ivdtqr(3)][wbbqdx.ivdtqr(2)] * y + settings.ogjddx[wbbqdx.ivdtqr(3)][wbbqdx.ivdtqr(9)] * z;
            float g = settings.ogjddx[wbbqdx.ivdtqr(2)][wbbqdx.ivdtqr(3)] * x + settings.ogjddx[wbbqdx.ivdtqr(2)][wbbqdx.ivdtqr(2)] * y + settings.ogjddx[wbbqdx.ivdtqr(2)][wbbqdx.ivdtqr(9)] * z;
            float b = settings.ogjddx[wbbqdx.ivdtqr(9)][wbbqdx.ivdtqr(3)] * x + settings.ogjddx[wbbqdx.ivdtqr(9)][wbbqdx.ivdtqr(2)] * y + settings.ogjddx[wbbqdx.ivdtqr(9)][wbbqdx.ivdtqr(9)] * z;

            // Clamping before indexing sets where indices start: r at its lower bound ogjdee gives
            // index 0 and so redCurve[0].
            r = Math.Max(r, settings.ogjdee);
            g = Math.Max(g, settings.ogjdef);
            b = Math.Max(b, settings.ogjdeg);
            r = Math.Min(r, settings.ogjddy);
            g = Math.Min(g, settings.ogjddz);
            b = Math.Min(b, settings.ogjdea);

            int index = (int)((r - settings.ogjdee) / redStep);
            // Values near the upper bound can still compute an index past tableLimit, so the index
            // is capped there.
            index = Math.Min(tableLimit, index);
            red = Round(redCurve[index]);

            index = (int)((g - settings.ogjdef) / greenStep);
            index = Math.Min(tableLimit, index);
            green = Round(greenCurve[index]);

            index = (int)((b - settings.ogjdeg) / blueStep);
            index = Math.Min(tableLimit, index);
            blue = Round(blueCurve[index]);

            // Rounded curve values are finally capped by the integer maxima held in settings.
            red = Math.Min(red, settings.ogjdeb);
            green = Math.Min(green, settings.ogjdec);
            blue = Math.Min(blue, settings.ogjded);
        }

        private static int Round(float value)
        {
            // The int cast truncates toward zero, so the offset is added or subtracted depending
            // on which side of the comparison value the input lies, which rounds both sides alike.
            return (int)(value > wbbqdx.ivdtqt(10) ? value + wbbqdx.ivdtqu(16) : value - wbbqdx.ivdtqu(16));
        }

        /// <summary>
        /// The curves are sized by a separate constant; tableLimit, not their length, bounds the
        /// index in dpvbaz.
        /// </summary>
        private float[] redCurve = new float[wbbqdx.ivdtqr(2833)];
        private float[] greenCurve = new float[wbbqdx.ivdtqr(2833)];
        private float[] blueCurve = new float[wbbqdx.ivdtqr(2833)];

        public wbblui()
        {
        }
    }
}

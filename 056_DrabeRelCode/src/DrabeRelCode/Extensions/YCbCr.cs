/*
 * Converts between shyfxc byte channels and floating-point luma and chroma, using the full-range
 * BT.601/JFIF coefficients. Y spans 0..1 and Cb and Cr span -0.5..0.5. The constructor clamps to
 * those ranges, while FromRgb computes the values directly. ToRgb inverts the matrix, clamps each
 * channel to 0..1, scales it to a byte and sets ayojsu to 255.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class YCbCr
    {
        public const short YIndex = 0;
        public const short CbIndex = 1;
        public const short CrIndex = 2;
        public float Y;
        public float Cb;
        public float Cr;
        public YCbCr()
        {
        }

        public YCbCr(float y, float cb, float cr)
        {
            Y = Math.Max(0.0f, Math.Min(1.0f, y));
            Cb = Math.Max(-0.5f, Math.Min(0.5f, cb));
            Cr = Math.Max(-0.5f, Math.Min(0.5f, cr));
        }

        public static void FromRgb(shyfxc rgb, YCbCr ycbcr)
        {
            float red;
            float green;
            float blue;
            red = rgb.ayojsr / 255.0f;
            green = rgb.ayojss / 255.0f;
            blue = rgb.ayojst / 255.0f;
            // Pure red (255,0,0) gives Y=0.299, Cb=-0.168736 and Cr=0.5.
            ycbcr.Y = (float)(0.299 * red + 0.587 * green + 0.114 * blue);
            ycbcr.Cb = (float)(-0.168736 * red - 0.331264 * green + 0.5 * blue);
            ycbcr.Cr = (float)(0.5 * red - 0.418688 * green - 0.081312 * blue);
        }

        public static YCbCr FromRgb(shyfxc rgb)
        {
            var result = new YCbCr();
            FromRgb(rgb, result);
            return result;
        }

        public static void ToRgb(YCbCr ycbcr, shyfxc rgb)
        {
            float red;
            float green;
            float blue;
            // Clamping keeps out-of-gamut combinations inside 0..1 before the byte cast. For
            // example, Y=0.299 and Cr=0.5 give red = 0.299+0.701 = 1.0, which becomes 255.
            red = Math.Max(0.0f, Math.Min(1.0f, (float)(ycbcr.Y + 0.0 * ycbcr.Cb + 1.402 * ycbcr.Cr)));
            green = Math.Max(0.0f, Math.Min(1.0f, (float)(ycbcr.Y - 0.344136 * ycbcr.Cb - 0.714136 * ycbcr.Cr)));
            blue = Math.Max(0.0f, Math.Min(1.0f, (float)(ycbcr.Y + 1.772 * ycbcr.Cb + 0.0 * ycbcr.Cr)));
            rgb.ayojsu = 0xff;
            // The cast truncates rather than rounds, so 0.999 becomes 254.
            rgb.ayojsr = (byte)(red * 255L);
            rgb.ayojss = (byte)(green * 255L);
            rgb.ayojst = (byte)(blue * 255L);
        }

        public shyfxc ToRgb()
        {
            var result = new shyfxc();
            ToRgb(this, result);
            return result;
        }
    }
}

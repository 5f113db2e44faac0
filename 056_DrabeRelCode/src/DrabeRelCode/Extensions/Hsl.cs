/*
 * Converts between hue/saturation/luminance values and the byte channels of shyfxc. ToRgb turns
 * zero saturation straight into a grey level. Otherwise it derives two bounds, v1 and v2, from
 * luminance and saturation. It then samples HueToRgb at the hue shifted by +1/3, 0 and -1/3 of a
 * turn to get ayojsr, ayojss and ayojst. FromRgb creates a fresh instance and passes it to uwtkup
 * to be filled.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class Hsl
    {
        /// <summary>
        /// Degrees; ToRgb divides by 360 to get a fraction of a turn.
        /// </summary>
        public int Hue;
        public float Saturation;
        public float Luminance;
        public Hsl()
        {
        }

        public Hsl(int hue, float saturation, float luminance)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Luminance = luminance;
        }

        public static Hsl FromRgb(shyfxc rgb)
        {
            var result = new Hsl();
            uwtkup(rgb, result);
            return result;
        }

        public static void ToRgb(Hsl hsl, shyfxc rgb)
        {
            float v1 = 0.0f;
            float saturation = hsl.Saturation;
            if (saturation == 0.0f)
            {
                rgb.ayojsr = rgb.ayojss = rgb.ayojst = (byte)(hsl.Luminance * 255.0f);
            }
            else
            {
                float hue = hsl.Hue / 360.0f;
                double luminance = hsl.Luminance;
                var flag = luminance < 0.5;
                // v2 is the upper channel bound and v1 = 2L - v2 the lower. For example, L=0.25
                // and S=0.5 give v2=0.375 and v1=0.125.
                float v2 = flag ? hsl.Luminance * (1.0f + saturation) : hsl.Luminance + saturation - hsl.Luminance * saturation;
                v1 = 2.0f * hsl.Luminance - v2;
                rgb.ayojsr = (byte)(255.0f * HueToRgb(v1, v2, hue + 1.0f / 3.0f));
                rgb.ayojss = (byte)(255.0f * HueToRgb(v1, v2, hue));
                rgb.ayojst = (byte)(255.0f * HueToRgb(v1, v2, hue - 1.0f / 3.0f));
            }

            // ayojsu is set to 255 on both branches.
            rgb.ayojsu = 255;
        }

        public shyfxc ToRgb()
        {
            var result = new shyfxc();
            ToRgb(this, result);
            return result;
        }

        /// <summary>
        /// Wraps hue into 0..1 once. The result rises linearly from v1 to v2 over the first sixth,
        /// holds v2 up to one half, falls back to v1 by two thirds, then stays at v1. For example,
        /// with v1=0.125, v2=0.375 and hue=0.1, it returns 0.125+0.25*0.6=0.275.
        /// </summary>
        private static float HueToRgb(float v1, float v2, float hue)
        {
            if (hue < 0.0f)
                hue += 1.0f;
            if (hue > 1.0f)
                hue -= 1.0f;
            if (6.0f * hue < 1.0f)
                return v1 + (v2 - v1) * 6.0f * hue;
            if (2.0f * hue < 1.0f)
                return v2;
            if (3.0f * hue < 2.0f)
                return v1 + (v2 - v1) * (2.0f / 3.0f - hue) * 6.0f;
            return v1;
        }
    }
}

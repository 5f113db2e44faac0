using System.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>Represents a colour by values for hue, saturation, and lightness, where saturation and lightness are in the range [0,1] instead of [0,255].</summary>
    internal sealed partial class upnpsu
    {
        /// <summary>Creates a new empty <see cref="upnpsu"/>.</summary>
        public upnpsu() { }

        /// <summary>Creates a new <see cref="upnpsu"/> with the given hue, saturation, and lightness, where the lightness is in the range [0,1] instead of [0,255] as per a 'normal' <see cref="upnpst"/>.</summary>
        /// <param name="anglea">The hue [0,360)</param>
        /// <param name="saturation">The saturation [0,1]</param>
        /// <param name="v">The lightness [0,1] as a fraction</param>
        public upnpsu(int anglea, float saturation, float v)
        {
            // Values are stored as given, with no clamping, so out-of-range hue, saturation or
            // lightness pass straight into the conversions.
            Hue = anglea;
            V = v;
            Saturation = saturation;
        }

        /// <summary>Converts the RGB colour to an HSL colour.</summary>
        /// <param name="c">The colour to convert to HSL</param>
        /// <returns>A new <see cref="upnpsu"/> instance with the hue, saturation, and lightness values set.</returns>
        public static upnpsu kofmhx(upnpst c)
        {
            var hsv = new upnpsu();
            kofmhw(c, hsv);
            return hsv;
        }

        /// <summary>Converts this HSL colour to an RGB colour.</summary>
        /// <returns>A new <see cref="upnpst"/> instance with the red, green, and blue values set.</returns>
        public upnpst kofmhz()
        {
            var c = new upnpst();
            kofmhy(this, c);
            return c;
        }

        /// <summary>Converts the HSL colour to an RGB colour.</summary>
        /// <param name="hsv">The HSL colour to convert</param>
        /// <param name="c">The RGB colour to be set</param>
        public static void kofmhy(upnpsu hsv, upnpst c)
        {
            var white = (float)hsv.V; // the grey level used when there is no saturation

            // Zero saturation gives grey and the hue is ignored; V = 0.5 gives 127 per channel, as
            // the cast truncates 127.5.
            if (hsv.Saturation == 0)
            {
                // set R,G, and B to the grey level
                c.gbwtlm = c.gbwtll = c.gbwtln = (byte)(white * 255);
            }
            else
            {
                // hue as a fraction of the colour circle
                float hue = hsv.Hue / 360f;

                // Both branches agree at V = 0.5, giving 0.5 + 0.5 * S. Example: V = 0.5, S = 1
                // gives q = 1 and p = 0.
                float q = hsv.V < 0.5
                    ? hsv.V * (1f + hsv.Saturation)
                    : hsv.V + hsv.Saturation - hsv.V * hsv.Saturation;
                // p and q always average to V.
                float p = 2f * hsv.V - q;

                // each channel is taken a third of the circle apart, then converted from [0..1] to [0..255]
                c.gbwtll = (byte)(255f * HueToChannel(p, q, hue + 1f / 3f));
                // With hue 0 the three calls give q, p, p; for V = 0.5, S = 1 that is 255, 0, 0.
                c.gbwtlm = (byte)(255f * HueToChannel(p, q, hue));
                c.gbwtln = (byte)(255f * HueToChannel(p, q, hue - 1f / 3f));
            }
            // Set to 255 on both paths.
            c.gbwtlo = 255;
        }

        /// <summary>
        /// Returns the channel at position t: rising from p to q below 1/6, q up to 1/2, falling to
        /// p up to 2/3, then p.
        /// </summary>
        private static float HueToChannel(float p, float q, float t)
        {
            // bring the position on the colour circle into the range [0..1]
            if (t < 0f)
                t += 1f;
            // One wrap suffices while hue stays in [0,360), since t then lies in [-1/3, 4/3).
            if (t > 1f)
                t -= 1f;

            // the result is an interpolation between 'p' and 'q' depending on the position
            if (6f * t < 1f)
                return p + (q - p) * 6f * t;
            if (2f * t < 1f)
                return q;
            if (3f * t < 2f)
                return p + (q - p) * (2f / 3f - t) * 6f;
            return p;
        }

        /// <summary>The hue component of the colour</summary>
        public int Hue;

        /// <summary>The lightness component of the colour</summary>
        public float V;

        /// <summary>The saturation component of the colour</summary>
        public float Saturation;
    }
}

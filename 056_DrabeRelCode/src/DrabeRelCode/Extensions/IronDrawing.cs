/*
 * Stores colors as separate byte channels and converts them to and from hue, saturation and
 * lightness. ArgbColor mirrors System.Drawing.Color both ways through its Color property and
 * constructor. Hsl keeps hue in whole degrees and saturation and level as fractions from 0 to 1.
 * Each Convert overload either fills a target it is given or allocates a new one; RGB to HSL
 * ignores alpha, and HSL to RGB always writes alpha 255.
 */
using System;
using SysDrawing = System.Drawing;

namespace DrabeRelCode.Extensions
{
    sealed class ArgbColor
    {
        public const short ARGBb = 0;
        public const short ARGBg = 1;
        public const short ARGBr = 2;
        public const short ARGBa = 3;
        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;
        /// <summary>
        /// FromArgb takes alpha first, and the setter copies each channel back from the given
        /// Color.
        /// </summary>
        public SysDrawing.Color Color
        {
            get { return SysDrawing.Color.FromArgb(Alpha, Red, Green, Blue); }
            set
            {
                Red = value.R;
                Green = value.G;
                Blue = value.B;
                Alpha = value.A;
            }
        }
        /// <summary>
        /// The default is opaque black.
        /// </summary>
        public ArgbColor() { Red = Blue = Green = 0; Alpha = 255; }
        public ArgbColor(byte Red, byte Green, byte Blue, byte Alpha)
        {
            this.Red = Red;
            this.Green = Green;
            this.Blue = Blue;
            this.Alpha = Alpha;
        }
        public ArgbColor(byte Red, byte Green, byte Blue) : this(Red, Green, Blue, 255) { }
        public ArgbColor(SysDrawing.Color Color)
        {
            this.Red = Color.R;
            this.Green = Color.G;
            this.Blue = Color.B;
            this.Alpha = Color.A;
        }
    }

    sealed class Hsl
    {
        public int Hue;
        public float Saturation;
        public float Level;
        public Hsl() { }
        public Hsl(int Hue, float Saturation, float Level)
        {
            this.Hue = Hue;
            this.Saturation = Saturation;
            this.Level = Level;
        }
        /// <summary>
        /// Scales each channel to 0..1 and takes lightness as the mean of the largest and smallest.
        /// Saturation divides their spread by a different term above and below half lightness. Grey
        /// inputs, where delta is zero, get hue and saturation 0.
        /// </summary>
        public static void Convert(ArgbColor color, Hsl hsl)
        {
            float Red = (float)color.Red / 255;
            float Green = (float)color.Green / 255;
            float Blue = (float)color.Blue / 255;
            float max = Math.Max(Math.Max(Red, Green), Blue);
            float min = Math.Min(Math.Min(Red, Green), Blue);
            float delta = max - min;
            hsl.Level = (max + min) / 2;
            if (delta == 0)
            {
                hsl.Hue = 0;
                hsl.Saturation = 0;
                return;
            }
            hsl.Saturation = hsl.Level <= 0.5 ? delta / (max + min) : delta / (2 - max - min);
            float h;
            // Hue is a fraction of a turn, measured from whichever channel is largest. Pure green
            // 0,255,0 gives 1/3 and so Hue 120; pure blue gives 2/3 and so Hue 240.
            if (max == Red)
                h = (Green - Blue) / 6 / delta;
            else if (max == Green)
                h = 1f / 3 + (Blue - Red) / 6 / delta;
            else h = 2f / 3 + (Red - Green) / 6 / delta;
            // A red-dominant color with more blue than green comes out negative here, so it is
            // wrapped into 0..1; the final cast truncates, so 0.999 becomes 359.
            if (h < 0)
                h += 1;
            if (h > 1)
                h -= 1;
            hsl.Hue = (int)(h * 360);
        }
        public static Hsl Convert(ArgbColor color)
        {
            Hsl hsl = new Hsl();
            Convert(color, hsl);
            return hsl;
        }
        /// <summary>
        /// first is the upper bound and second = 2L - first is the lower one, and each channel
        /// samples HueToRgb a third of a turn apart. For Hue 120, S 1, L 0.5 this gives first 1 and
        /// second 0, so red 0, green 255 and blue 0.
        /// </summary>
        public static void Convert(Hsl hsl, ArgbColor color)
        {
            if (hsl.Saturation == 0)
            {
                color.Red = color.Green = color.Blue = (byte)(hsl.Level * 255);
            }
            else
            {
                float hue = hsl.Hue / 360f;
                float first;
                if (hsl.Level < 0.5f)
                    first = (1 + hsl.Saturation) * hsl.Level;
                else first = hsl.Level + hsl.Saturation - hsl.Level * hsl.Saturation;
                float second = 2 * hsl.Level - first;
                color.Red = (byte)(255 * HueToRgb(second, first, hue + 1f / 3));
                color.Green = (byte)(255 * HueToRgb(second, first, hue));
                color.Blue = (byte)(255 * HueToRgb(second, first, hue - 1f / 3));
            }
            color.Alpha = byte.MaxValue;
        }
        public ArgbColor Convert()
        {
            var color = new ArgbColor();
            Convert(this, color);
            return color;
        }
        /// <summary>
        /// Wraps hue once into 0..1, then ramps from second up to first over the first sixth. It
        /// stays at first until one half, falls back until two thirds, and is second after that.
        /// </summary>
        private static float HueToRgb(float second, float first, float hue)
        {
            if (hue < 0)
                hue += 1;
            if (hue > 1)
                hue -= 1;
            if (6 * hue < 1)
                return second + (first - second) * 6 * hue;
            if (2 * hue < 1)
                return first;
            if (3 * hue < 2)
                return second + (first - second) * (2f / 3 - hue) * 6;
            return second;
        }
    }
}

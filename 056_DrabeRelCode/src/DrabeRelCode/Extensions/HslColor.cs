/*
 * Converts colors between RgbaColor byte channels and a hue, saturation and lightness form, in
 * both directions. Each direction has a static overload that fills a caller-supplied object, plus
 * a wrapper that allocates a new object and delegates to that overload. Channel scaling,
 * thresholds and hue sector offsets all come from kytdkl.bpqyns, bpqynt and bpqynq lookups, so the
 * numeric ranges are set there. ToRgb uses HueToComponent to compute each channel.
 */
using System;
namespace DrabeRelCode.Extensions;
internal sealed class HslColor
{
    public int Hue;
    public float Saturation;
    public float Lightness;
    public HslColor()
    {
    }
    public HslColor(int hue, float saturation, float lightness)
    {
        Hue = hue;
        Saturation = saturation;
        Lightness = lightness;
    }
    /// <summary>
    /// Writes into an existing hsl instead of allocating, so one instance can be reused across
    /// calls.
    /// </summary>
    public static void FromRgb(RgbaColor rgb, HslColor hsl)
    {
        float red = rgb.R / kytdkl.bpqyns(0);
        float green = rgb.G / kytdkl.bpqyns(0);
        float blue = rgb.B / kytdkl.bpqyns(0);
        // The largest and smallest scaled channels, and the spread between them, drive all three
        // results.
        float max = Math.Max(Math.Max(red, green), blue);
        float min = Math.Min(Math.Min(red, green), blue);
        float delta = max - min;
        hsl.Lightness = (max + min) / kytdkl.bpqyns(9);
        // When delta equals this constant, the color is treated as having no hue. Saturation and
        // hue get fixed values, and the return skips every division by delta below.
        if (delta == kytdkl.bpqyns(10))
        {
            hsl.Saturation = kytdkl.bpqyns(10);
            hsl.Hue = kytdkl.bpqynq(3);
            return;
        }
        // The comparison of lightness against a threshold picks which sum delta is divided by.
        hsl.Saturation = hsl.Lightness <= kytdkl.bpqynt(16) ? delta / (max + min) : delta / (kytdkl.bpqyns(9) - max - min);
        float hue;
        // Red is tested first and green second, so when channels tie for the maximum, red wins,
        // then green.
        if (red == max)
        {
            hue = (green - blue) / kytdkl.bpqyns(51) / delta;
        }
        else if (green == max)
        {
            hue = kytdkl.bpqyns(52) + (blue - red) / kytdkl.bpqyns(51) / delta;
        }
        else
        {
            hue = kytdkl.bpqyns(53) + (red - green) / kytdkl.bpqyns(51) / delta;
        }
        // Each bound is corrected by a single shift, not a loop, to pull the hue back into range.
        if (hue < kytdkl.bpqyns(10))
        {
            hue += kytdkl.bpqyns(11);
        }
        if (hue > kytdkl.bpqyns(11))
        {
            hue -= kytdkl.bpqyns(11);
        }
        // The cast truncates, so any fractional hue is lost. ToRgb divides by the same constant to
        // undo the scaling.
        hsl.Hue = (int)(hue * kytdkl.bpqyns(54));
    }
    public static HslColor FromRgb(RgbaColor rgb)
    {
        HslColor result = new HslColor();
        FromRgb(rgb, result);
        return result;
    }
    /// <summary>
    /// Every channel of rgb is overwritten, including alpha, which is always set to a fixed
    /// constant at the end.
    /// </summary>
    public static void ToRgb(HslColor hsl, RgbaColor rgb)
    {
        if (hsl.Saturation == kytdkl.bpqyns(10))
        {
            rgb.R = rgb.G = rgb.B = (byte)(hsl.Lightness * kytdkl.bpqyns(0));
        }
        else
        {
            float hue = hsl.Hue / kytdkl.bpqyns(54);
            // q and p are the upper and lower levels that HueToComponent moves between for each
            // channel.
            float q = hsl.Lightness < kytdkl.bpqynt(16)
                ? hsl.Lightness * (kytdkl.bpqyns(11) + hsl.Saturation)
                : hsl.Lightness + hsl.Saturation - hsl.Lightness * hsl.Saturation;
            float p = kytdkl.bpqyns(9) * hsl.Lightness - q;
            // Red and blue sample the hue shifted by the same constant in opposite directions, and
            // green samples it unshifted.
            rgb.R = (byte)(kytdkl.bpqyns(0) * HueToComponent(p, q, hue + kytdkl.bpqyns(52)));
            rgb.G = (byte)(kytdkl.bpqyns(0) * HueToComponent(p, q, hue));
            rgb.B = (byte)(kytdkl.bpqyns(0) * HueToComponent(p, q, hue - kytdkl.bpqyns(52)));
        }
        rgb.A = (byte)kytdkl.bpqynq(27);
    }
    public RgbaColor ToRgb()
    {
        RgbaColor result = new RgbaColor();
        ToRgb(this, result);
        return result;
    }
    /// <summary>
    /// Wraps t once at each end, then tests ranges in order, and the first match wins. The result
    /// rises from p toward q, holds at q, falls back toward p, and finally stays at p.
    /// </summary>
    private static float HueToComponent(float p, float q, float t)
    {
        if (t < kytdkl.bpqyns(10))
        {
            t += kytdkl.bpqyns(11);
        }
        if (t > kytdkl.bpqyns(11))
        {
            t -= kytdkl.bpqyns(11);
        }
        if (kytdkl.bpqyns(51) * t < kytdkl.bpqyns(11))
        {
            return p + (q - p) * kytdkl.bpqyns(51) * t;
        }
        if (kytdkl.bpqyns(9) * t < kytdkl.bpqyns(11))
        {
            return q;
        }
        if (kytdkl.bpqyns(55) * t < kytdkl.bpqyns(9))
        {
            return p + (q - p) * (kytdkl.bpqyns(53) - t) * kytdkl.bpqyns(51);
        }
        return p;
    }
}

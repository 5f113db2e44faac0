/*
 * A mutable color with public byte channels, which HslColor reads from and writes into. The
 * constructors that take no alpha set A from the same kytdkl.bpqynq(27) constant that
 * HslColor.ToRgb writes. The offset constants place the channels in B, G, R, A order.
 */
using System.Drawing;
namespace DrabeRelCode.Extensions;
internal sealed class RgbaColor
{
    public const short RedOffset = 2;
    public const short GreenOffset = 1;
    public const short BlueOffset = 0;
    public const short AlphaOffset = 3;
    public byte R;
    public byte G;
    public byte B;
    public byte A;
    /// <summary>
    /// Builds a new System.Drawing.Color on each access. FromArgb takes alpha first.
    /// </summary>
    public Color AsColor => Color.FromArgb(A, R, G, B);
    public RgbaColor()
    {
        R = (byte)kytdkl.bpqynq(3);
        G = (byte)kytdkl.bpqynq(3);
        B = (byte)kytdkl.bpqynq(3);
        A = (byte)kytdkl.bpqynq(27);
    }
    public RgbaColor(byte red, byte green, byte blue)
    {
        R = red;
        G = green;
        B = blue;
        A = (byte)kytdkl.bpqynq(27);
    }
    public RgbaColor(byte red, byte green, byte blue, byte alpha)
    {
        R = red;
        G = green;
        B = blue;
        A = alpha;
    }
    /// <summary>
    /// Copies all four channels from the given Color.
    /// </summary>
    public RgbaColor(Color color)
    {
        R = color.R;
        G = color.G;
        B = color.B;
        A = color.A;
    }
}

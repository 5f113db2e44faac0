// Stand-in for IronSoftware.Drawing.Color, which no registry serves: an ARGB colour with the named
// colours the code uses and its lightness, convertible to an ImageSharp colour.
namespace IronSoftware.Drawing
{
    public class Color
    {
        public Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color White => new Color(255, 255, 255, 255);
        public static Color Black => new Color(255, 0, 0, 0);
        public static Color Aquamarine => new Color(255, 127, 255, 212);

        public static Color FromArgb(int alpha, int red, int green, int blue) => new Color((byte)alpha, (byte)red, (byte)green, (byte)blue);

        public static Color FromArgb(int red, int green, int blue) => FromArgb(255, red, green, blue);

        /// <summary>
        /// The HSL lightness, from 0 to 100.
        /// </summary>
        public double GetLuminance() => (System.Math.Max(R, System.Math.Max(G, B)) + System.Math.Min(R, System.Math.Min(G, B))) / 510.0 * 100;

        public static implicit operator SixLabors.ImageSharp.Color(Color color) => SixLabors.ImageSharp.Color.FromRgba(color.R, color.G, color.B, color.A);
    }
}

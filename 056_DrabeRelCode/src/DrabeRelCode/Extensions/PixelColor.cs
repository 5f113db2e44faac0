/*
 * Holds a mutable RGBA color as four public byte fields and converts it to and from
 * System.Drawing.Color through the Color property.
 */
using System.Drawing;
using DrabeRelCode;

#nullable disable
namespace DrabeRelCode.Extensions;

internal sealed class PixelColor
{
  public byte R;
  public byte G;
  public byte B;
  public byte A;
  /// <summary>
  /// These constants give each channel's byte position in a pixel laid out blue, green, red, alpha.
  /// </summary>
  public const short RedIndex = 2;
  public const short GreenIndex = 1;
  public const short BlueIndex = 0;
  public const short AlphaIndex = 3;

  public Color Color
  {
    get
    {
      return Color.FromArgb((int) this.A, (int) this.R, (int) this.G, (int) this.B);
    }
    set
    {
      this.R = value.R;
      this.G = value.G;
      this.B = value.B;
      this.A = value.A;
    }
  }

  /// <summary>
  /// Constructors that take no alpha set A to the same fixed value; this one also gives all three
  /// color channels one shared value.
  /// </summary>
  public PixelColor()
  {
    this.R = (byte) shyhmb.dpdmfl(3);
    this.G = (byte) shyhmb.dpdmfl(3);
    this.B = (byte) shyhmb.dpdmfl(3);
    this.A = (byte) shyhmb.dpdmfl(27);
  }

  public PixelColor(byte red, byte green, byte blue)
  {
    this.R = red;
    this.G = green;
    this.B = blue;
    this.A = (byte) shyhmb.dpdmfl(27);
  }

  public PixelColor(byte red, byte green, byte blue, byte alpha)
  {
    this.R = red;
    this.G = green;
    this.B = blue;
    this.A = alpha;
  }

  public PixelColor(Color color)
  {
    this.R = color.R;
    this.G = color.G;
    this.B = color.B;
    this.A = color.A;
  }
}

/*
 * Wraps a Color with a Pen and a Brush that are built on first use and cached, so painting code
 * reuses one GDI+ object per color. Changing Color or calling Reset disposes the cached objects,
 * which are rebuilt on next access; the finalizer also calls Reset. Gradient brushes are not
 * cached.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;

namespace PelriDor;


public class UIColor
{
  private Color m_Color;
  private Pen m_Pen;
  private Brush m_Brush;


  public static UIColor FromArgb(int red, int green, int blue)
  {
    return (UIColor)Color.FromArgb(red, green, blue);
  }


  public UIColor()
  {
    m_Color = Color.Empty;
  }

  public UIColor(Color color)
  {
    m_Color = color;
  }

  public static implicit operator Color(UIColor color)
  {
    return color.Color;
  }

  public static explicit operator UIColor(Color color)
  {
    return new UIColor(color);
  }

  ~UIColor()
  {
    Reset();
  }

  public Color Color
  {
    get
    {
      return m_Color;
    }
    set
    {
      m_Color = value;
      Reset();
    }
  }

	/// <summary>
	/// The cached Brush and Pen belong to this UIColor, so callers must not dispose them.
	/// </summary>
	[JsonIgnore]
  public Brush Brush
  {
    get
    {
      if (m_Brush == null)
      {
        m_Brush = new SolidBrush(m_Color);
      }

      return m_Brush;
    }
  }

	[JsonIgnore]
  public Pen Pen
  {
    get
    {
      if (m_Pen == null)
      {
        m_Pen = new Pen(m_Color);
      }

      return m_Pen;
    }
  }

  public LinearGradientBrush GetVGBrush(Color toColor, Rectangle rect)
  {
    // LinearGradientBrush rejects a zero-size rectangle, so an empty side is widened to 1; a 40x0
    // rectangle becomes 40x1. The caller owns the returned brush and must dispose it.
    if (rect.Width == 0)
    {
      rect = new Rectangle(rect.Location, new Size(1, rect.Height));
    }
    if (rect.Height == 0)
    {
      rect = new Rectangle(rect.Location, new Size(rect.Width, 1));
    }

    return new LinearGradientBrush(rect, Color, toColor, LinearGradientMode.Vertical);
  }

  public LinearGradientBrush GetHGBrush(Color toColor, Rectangle rect)
  {
    if (rect.Width == 0)
    {
      rect = new Rectangle(rect.Location, new Size(1, rect.Height));
    }
    if (rect.Height == 0)
    {
      rect = new Rectangle(rect.Location, new Size(rect.Width, 1));
    }

    return new LinearGradientBrush(rect, Color, toColor, LinearGradientMode.Horizontal);
  }

  public void Reset()
  {
    if (m_Pen != null)
    {
      m_Pen.Dispose();
      m_Pen = null;
    }

    if (m_Brush != null)
    {
      m_Brush.Dispose();
      m_Brush = null;
    }
  }
}

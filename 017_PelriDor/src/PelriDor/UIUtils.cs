namespace PelriDor;
using System.Drawing;
using System.Windows.Forms;


public class UIUtils
{

  /// <summary>
  /// One bitmap the size of the primary screen is created when the type loads and serves only as a
  /// Graphics source for measuring text.
  /// </summary>
  private static int m_Width = Screen.PrimaryScreen.Bounds.Width;
  private static int m_Height = Screen.PrimaryScreen.Bounds.Height;
  private static Bitmap m_Bitmap = new Bitmap(m_Width, m_Height);

  public UIUtils()
  {
  }

  public static SizeF TextSizeF(string text, Font font, int width, StringFormat format)
  {
    Graphics G = Graphics.FromImage(m_Bitmap);
    SizeF size = G.MeasureString(text, font, width, format);
    G.Dispose();
    return size;
  }

  public static Size TextSize(string text, Font font, int width, StringFormat format)
  {
    SizeF size = TextSizeF(text, font, width, format);
    // Truncates and then adds 1 so the result is never smaller than the measured size; 12.3 x 15.0
    // becomes 13 x 16.
    return new Size((int)size.Width + 1, (int)size.Height + 1);
  }

  public static Size TextSize(string text, Font font)
  {
    Graphics G = Graphics.FromImage(m_Bitmap);
    SizeF size = G.MeasureString(text, font);
    G.Dispose();
    return new Size((int)size.Width + 1, (int)size.Height + 1);
  }
}

using System.Drawing;
using System.Drawing.Drawing2D;

namespace Obbenix.Fa.ListLabels;

/// <summary>
/// Renders a document template's file as a page-sized bitmap for its preview.
/// </summary>
public static class OleDialog
{
    /// <summary>
    /// The file's picture drawn to fit a white bitmap of the given size, or null when the file holds
    /// no picture that can be read.
    /// </summary>
    public static Bitmap GetOleBitmapFromFile(int width, int height, string fileName)
    {
        Image image;
        try
        {
            image = Image.FromFile(fileName);
        }
        catch (Exception ex) when (ex is OutOfMemoryException or FileNotFoundException or ArgumentException)
        {
            return null;
        }

        using (image)
        {
            var bitmap = new Bitmap(width, height);
            using var graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.White);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            float scale = Math.Min((float)width / image.Width, (float)height / image.Height);
            graphics.DrawImage(image, 0, 0, image.Width * scale, image.Height * scale);
            return bitmap;
        }
    }
}

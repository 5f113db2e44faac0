using System.Drawing;
using System.Drawing.Imaging;

namespace TelbeNix
{
    /// <summary>Image helpers of the storage screens.</summary>
    public static class BitmapExtensions
    {
        /// <summary>A grey copy of the image (for inactive entries), its transparency kept.</summary>
        public static Bitmap MakeGrayscale(this Bitmap original)
        {
            // The original is left unchanged; the caller owns the new bitmap.
            var gray = new Bitmap(original.Width, original.Height);
            // Each colour channel becomes 0.3 R + 0.59 G + 0.11 B, so pure red turns into a grey
            // of about 76; the alpha row passes transparency through.
            var matrix = new ColorMatrix(new[]
            {
                new[] { .3f, .3f, .3f, 0, 0 },
                new[] { .59f, .59f, .59f, 0, 0 },
                new[] { .11f, .11f, .11f, 0, 0 },
                new[] { 0f, 0, 0, 1, 0 },
                new[] { 0f, 0, 0, 0, 1 },
            });
            using (var graphics = Graphics.FromImage(gray))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
            }
            return gray;
        }
    }
}

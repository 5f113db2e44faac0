/*
 * Pixel-level helpers over System.Drawing bitmaps: colour filtering, rotation, trimming of blank
 * margins, padding, aspect-preserving scaling, cropping and skew correction. The methods share no
 * state and need no call order, and none of them disposes the bitmap it is given. Most return a
 * new bitmap, but TrimBlankBorders returns the source itself when every pixel is blank.
 * TrimBlankBorders treats pure white as blank, which is exactly what RemoveBrightAndColoredPixels
 * writes, so running that filter first lets the trim drop faint or coloured margins.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    internal static class BitmapProcessing
    {
        internal static Bitmap RemoveBrightAndColoredPixels(Bitmap source, float brightnessThreshold = 0.3f, float saturationThreshold = 0.4f)
        {
            // With the default 0.4 the limit is 102, meaning a pixel's largest channel may exceed
            // its smallest by at most 102 before the pixel counts as coloured.
            float saturationLimit = (float)byte.MaxValue * saturationThreshold;
            Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                // The source is drawn onto a 32bpp ARGB copy, so GetPixel and SetPixel work on it
                // whatever the source's pixel format.
                graphics.DrawImage(source, 0, 0);
            }
            for (int x = 0; x < result.Width; x++)
            {
                for (int y = 0; y < result.Height; y++)
                {
                    Color pixel = result.GetPixel(x, y);
                    // GetBrightness is HSL lightness, (max+min)/2 on a 0 to 1 scale. Dark red
                    // (120,10,10) has lightness 0.255 and passes this test, but 120−102 = 18 > 10,
                    // so the next branch whitens it. Dark grey (60,60,60) survives both tests and
                    // is kept.
                    if (pixel.GetBrightness() > brightnessThreshold)
                    {
                        result.SetPixel(x, y, Color.White);
                    }
                    else if (Math.Max(pixel.R, Math.Max(pixel.G, pixel.B)) - saturationLimit > Math.Min(pixel.R, Math.Min(pixel.G, pixel.B)))
                    {
                        result.SetPixel(x, y, Color.White);
                    }
                }
            }
            return result;
        }

        public static Bitmap Rotate(Bitmap source, float angle)
        {
            double radians = Math.PI * angle / 180.0;
            double width = source.Width;
            double height = source.Height;
            // For angles from 0 to 90 degrees these are the width and height of the rotated
            // image's bounding box, rounded up below.
            double rotatedWidth = Math.Cos(radians) * width + Math.Sin(radians) * height;
            double rotatedHeight = Math.Cos(radians) * height + Math.Sin(radians) * width;
            Bitmap result = new Bitmap((int)Math.Ceiling(rotatedWidth), (int)Math.Ceiling(rotatedHeight));
            Graphics graphics = Graphics.FromImage(result);
            // Translating to the centre, rotating and translating back makes the rotation pivot on
            // the centre of the new canvas. Drawing the source offset by half the size difference
            // then keeps it centred.
            graphics.TranslateTransform(result.Width / 2f, result.Height / 2f);
            graphics.RotateTransform(angle);
            graphics.TranslateTransform(-(float)result.Width / 2f, -(float)result.Height / 2f);
            // Nearest-neighbour interpolation copies source pixel colours without blending, so
            // hard bar edges stay sharp.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.DrawImage(source, new PointF(result.Width / 2 - source.Width / 2, result.Height / 2 - source.Height / 2));
            graphics.Dispose();
            return result;
        }

        public static Bitmap TrimBlankBorders(Bitmap source)
        {
            int width = source.Width;
            int height = source.Height;
            Func<int, bool> isRowBlank = row =>
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixel = source.GetPixel(x, row);
                    // Only the red channel is tested, so any pixel with red at 255, or with zero
                    // alpha, counts as blank.
                    if (pixel.R != byte.MaxValue && pixel.A > 0)
                    {
                        return false;
                    }
                }
                return true;
            };
            Func<int, bool> isColumnBlank = column =>
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = source.GetPixel(column, y);
                    if (pixel.R != byte.MaxValue && pixel.A > 0)
                    {
                        return false;
                    }
                }
                return true;
            };

            // Left ends up as the first non-blank column and right as the last one, with top and
            // bottom found the same way. In a 10-pixel-wide image with content in columns 2 to 6,
            // left is 2 and right is 6, so the cropped width is 5.
            int left = 0;
            for (int x = 0; x < width; x++)
            {
                if (!isColumnBlank(x))
                {
                    break;
                }
                left = x + 1;
            }
            int right = width - 1;
            for (int x = right; x > 0; x--)
            {
                if (!isColumnBlank(x))
                {
                    break;
                }
                right = x - 1;
            }
            int top = 0;
            for (int y = 0; y < height; y++)
            {
                if (!isRowBlank(y))
                {
                    break;
                }
                top = y + 1;
            }
            int bottom = height - 1;
            for (int y = bottom; y > 0; y--)
            {
                if (!isRowBlank(y))
                {
                    break;
                }
                bottom = y - 1;
            }

            // Only a fully blank image produces this combination (left = width, top = height,
            // right = bottom = 0). The same instance is then returned, so the caller must not
            // dispose it twice.
            if (right == 0 && bottom == 0 && left == width && top == height)
            {
                return source;
            }

            int croppedWidth = right - left + 1;
            int croppedHeight = bottom - top + 1;
            Bitmap result;
            try
            {
                Bitmap cropped = new Bitmap(croppedWidth, croppedHeight);
                using (Graphics graphics = Graphics.FromImage(cropped))
                {
                    graphics.DrawImage(source, new RectangleF(0f, 0f, croppedWidth, croppedHeight), new RectangleF(left, top, croppedWidth, croppedHeight), GraphicsUnit.Pixel);
                }
                result = cropped;
            }
            catch (Exception ex)
            {
                // Drawing failures are rethrown as a general Exception whose message is formatted
                // with the four computed bounds.
                throw new Exception(string.Format(shyhme.dpdmfv("", 62021), top, bottom, left, right), ex);
            }
            return result;
        }

        public static Bitmap AddBorder(Bitmap source, Color backgroundColor, int padding)
        {
            // Padding is added on every side. A 100×40 source with padding 10 becomes 120×60 and
            // is drawn at (10,10) over the cleared background.
            Bitmap bitmap = new Bitmap(source.Width + padding * 2, source.Height + padding * 2);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(backgroundColor);
            int offsetX = (bitmap.Width - source.Width) / 2;
            int offsetY = (bitmap.Height - source.Height) / 2;
            graphics.DrawImage(source, new Point(offsetX, offsetY));
            graphics.Dispose();
            return bitmap;
        }

        public static Bitmap ScaleToFit(Bitmap source, Size size)
        {
            int width = source.Width;
            int height = source.Height;
            float widthScale = (float)size.Width / (float)width;
            float heightScale = (float)size.Height / (float)height;
            // The smaller of the two ratios is used, so the whole image fits while keeping its
            // aspect ratio. A 200×100 source scaled into 100×100 takes ratio 0.5 and becomes
            // 100×50, with the sizes truncated toward zero.
            float scale = heightScale < widthScale ? heightScale : widthScale;
            int scaledWidth = (int)(width * scale);
            int scaledHeight = (int)(height * scale);
            Bitmap result = new Bitmap(scaledWidth, scaledHeight);
            Graphics graphics = Graphics.FromImage(result);
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.DrawImage(source, 0, 0, scaledWidth, scaledHeight);
            graphics.Dispose();
            return result;
        }

        internal static Bitmap Crop(Bitmap source, Rectangle area)
        {
            // The crop is cloned from an intermediate copy, not from the source, and that copy is
            // disposed on both success and failure.
            Bitmap bitmap = new Bitmap(source);
            try
            {
                Bitmap result = bitmap.Clone(area, bitmap.PixelFormat);
                bitmap.Dispose();
                return result;
            }
            catch (OutOfMemoryException)
            {
                try
                {
                    bitmap.Dispose();
                }
                catch
                {
                }
                throw new Exception("Something went wrong while reading this image's bitmap and forcing it into 96bpi bitmap");
            }
        }

        public static Bitmap Deskew(Bitmap source, int threshold)
        {
            PixelFormat pixelFormat = source.PixelFormat;
            Bitmap bitmap;
            // The pixel format is compared by its enum name. A 32bpp ARGB source is cloned
            // directly, and any other format goes through the shyfzl…wwwrdk call instead, so the
            // source itself is never altered or disposed.
            if (pixelFormat.ToString().Equals("Format32bppArgb"))
            {
                bitmap = (Bitmap)source.Clone();
            }
            else
            {
                bitmap = shyfzl.sxwdsf.jesduv.wwwrdk(source);
            }
            double angle = new shyfxf
            {
                vslxhp = threshold
            }.wfqscp(bitmap);
            // The returned value is taken as degrees. Any whole multiple of 360 leaves the working
            // bitmap unrotated; otherwise its negation is applied with white fill, and the
            // intermediate bitmap is disposed.
            if (angle % 360.0 != 0.0)
            {
                Bitmap rotated = new shygbo(-angle)
                {
                    ubwrmb = Color.White
                }.wwwrdk(bitmap);
                bitmap.Dispose();
                return rotated;
            }
            return bitmap;
        }
    }
}

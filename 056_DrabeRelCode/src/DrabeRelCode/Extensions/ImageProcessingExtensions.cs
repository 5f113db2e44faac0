/*
 * Pixel helpers for barcode images on System.Drawing that clean, crop, pad, rotate and deskew
 * bitmaps, mostly returning new bitmaps and never disposing the caller's input. TrimBitmap works
 * on the whole image as packed 32-bit premultiplied ARGB ints obtained through LockBits, while
 * RemoveNonDarks and the nested row and column checks read pixels one at a time.
 * RotateImageToAutoCorrect chains a bitonal conversion, skew detection and skew correction,
 * disposing its intermediate copy.
 */
using System;
using System.Drawing;
using Size = System.Drawing.Size;

namespace DrabeRelCode.Extensions
{
    internal static class ImageProcessingExtensions
    {
        /// <summary>
        /// Masks off alpha so a pixel counts as white only when R, G and B are all 255, whatever
        /// its transparency; 0xFFFEFFFF masks to 0x00FEFFFF and counts as dark.
        /// </summary>
        private const int colorMask = 0x00FFFFFF;

        internal static System.Drawing.Bitmap RemoveNonDarks(System.Drawing.Bitmap InBitmap, float brightness_limit = 0.3f, float colorLimit = 0.4f )
        {
            // paintDiff is compared with byte channels from 0 to 255, so the default gives 0.196
            // and any channel difference of one or more whitens the pixel: (50,50,50) survives,
            // (50,51,50) turns white.
            float paintDiff = 0.49f * colorLimit;
            // Drawing onto a fresh 32bpp premultiplied copy makes SetPixel usable whatever the
            // input format and leaves the input unmodified.
            var tmpBitmap = new System.Drawing.Bitmap(InBitmap.Width, InBitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(tmpBitmap))
            {
                g.DrawImage(InBitmap,0,0);
            }
            for (int x = 0; x < tmpBitmap.Width; x++)
            {
                for (int y = 0; y < tmpBitmap.Height; y++)
                {
                    System.Drawing.Color c = tmpBitmap.GetPixel(x, y);
                    // GetBrightness is HSL lightness on a 0 to 1 scale, so light pixels of any hue
                    // are whitened before the channel-spread test.
                    if (c.GetBrightness() > brightness_limit)
                    {
                        tmpBitmap.SetPixel(x, y, System.Drawing.Color.White);
                        continue;
                    }
                    if (System.Math.Max(c.R, System.Math.Max(c.G, c.B)) - paintDiff > System.Math.Min(c.R, System.Math.Min(c.G, c.B)))
                        tmpBitmap.SetPixel(x,y, System.Drawing.Color.White);
                }
            }
            return tmpBitmap;
        }

        public static System.Drawing.Bitmap RotateImage(System.Drawing.Bitmap OriginalBitmap, float Angle)
        {
            System.Drawing.Bitmap OutBitmap;

            float pi = 2 * (float)System.Math.PI;

            float degreeToRotate = Angle;

            // Multiplying degrees by 2π/360 gives radians for the size math, while RotateTransform
            // below takes degrees directly.
            float alpha = degreeToRotate * pi / 360;

            double a = OriginalBitmap.Width;
            double b = OriginalBitmap.Height;

            // c and d are the height and width of the box around the rotated image; a 100x100
            // bitmap at 45 degrees gives about 141.42 each, so the output is 142x142.
            double c = System.Math.Cos(alpha) * b + System.Math.Sin(alpha) * a;
            double d = System.Math.Cos(alpha) * a + System.Math.Sin(alpha) * b;

            var WidthRotated = (int)System.Math.Ceiling(d);
            var HeightRotated = (int)System.Math.Ceiling(c);

            OutBitmap = new System.Drawing.Bitmap(WidthRotated, HeightRotated);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(OutBitmap))
            {
                // Translating to the canvas center, rotating and translating back makes the
                // rotation pivot on the center.
                g.TranslateTransform(OutBitmap.Width / 2f, OutBitmap.Height / 2f);
                g.RotateTransform(Angle);
                g.TranslateTransform(-OutBitmap.Width / 2f, -OutBitmap.Height / 2f);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;
                g.DrawImage(OriginalBitmap, 
                    new PointF((OutBitmap.Width / 2 - (OriginalBitmap.Width / 2)), (OutBitmap.Height / 2 - (OriginalBitmap.Height / 2))));
                g.Dispose();
            }
            
            return OutBitmap;
        }

        public static System.Drawing.Bitmap TrimBitmap(System.Drawing.Bitmap source)
        {
            System.Drawing.Bitmap returnBitmap;

            try
            {
                // Format32bppPArgb has a stride of exactly width times four, so the flat int array
                // indexes as y * width + x.
                var data = source.LockBits(new Rectangle(Point.Empty, source.Size),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly,
                    System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                var pixels = new int[source.Height * source.Width];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                source.UnlockBits(data);

                var width = data.Width;
                var left = data.Width;
                var top = data.Height;
                var right = 0;
                var bottom = 0;

                // search the first dark pixel from the start
                for (int i = 0; i < pixels.Length; i++)
                {
                    if ((pixels[i] & colorMask) != colorMask)
                    {
                        int y = i / width;
                        int x = i % width;
                        if (left > x)
                        {
                            left = x;
                        }

                        if (right < x)
                        {
                            right = x;
                        }

                        // The first hit in row order lies on the topmost non-white row; bottom is
                        // set too so a single-row result is still valid.
                        top = y;
                        bottom = y;
                        break;
                    }
                }

                // search the last dark pixel from the end
                for (int i = pixels.Length - 1; i >= 0; i--)
                {
                    if ((pixels[i] & colorMask) != colorMask)
                    {
                        int y = i / width;
                        int x = i % width;
                        if (left > x)
                        {
                            left = x;
                        }

                        if (right < x)
                        {
                            right = x;
                        }

                        bottom = y;
                        break;
                    }
                }

                // Rows between top and bottom are scanned only outside the current left and right,
                // widening them; when both hits share a row, every dark pixel on it already lies
                // between them.
                if (bottom > top)
                {
                    for (int y = top; y <= bottom; y++)
                    {
                        for (int x = 0; x < left; x++)
                        {
                            if ((pixels[y * width + x] & colorMask) != colorMask)
                            {
                                left = x;
                                break;
                            }
                        }

                        for (int x = width - 1; x > right; x--)
                        {
                            if ((pixels[y * width + x] & colorMask) != colorMask)
                            {
                                right = x;
                                break;
                            }
                        }
                    }
                }

                // With no non-white pixel, left stays at width and right at 0, so the cropped
                // width is not positive, creating the Bitmap throws and the catch returns a clone.
                var returnWidth = right - left + 1;
                var returnHeight = bottom - top + 1;
                var cropped = new int[returnWidth * returnHeight];

                for (int y = top; y <= bottom; y++)
                {
                    Array.Copy(pixels, y * width + left, cropped, (y - top) * returnWidth, returnWidth);
                }

                var bitmap = new System.Drawing.Bitmap(returnWidth, returnHeight, source.PixelFormat);
                var bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, returnWidth, returnHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly,
                    System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                System.Runtime.InteropServices.Marshal.Copy(cropped, 0, bitmapData.Scan0, cropped.Length);
                bitmap.UnlockBits(bitmapData);
                returnBitmap = bitmap;
            }
            catch
            {
                // Any failure falls back to an unchanged copy, so callers always receive a
                // separate bitmap they own.
                returnBitmap = (System.Drawing.Bitmap)source.Clone();
            }

            return returnBitmap;
        }

        /// <summary>
        /// sender, imageWidth and imageHeight must be set before RowEmpty or ColEmpty is called.
        /// </summary>
        private sealed class ImageProcessingExtensionsCl
        {
            public System.Drawing.Bitmap sender;
            public int imageWidth;
            public int imageHeight;

            public ImageProcessingExtensionsCl()
            {
            }
            
            internal bool RowEmpty(int row)
            {
                for (var col = 0; col < imageWidth; col++)
                {
                    var pixel = sender.GetPixel(col, row);
                    // A pixel counts as ink only when red is below 255 and it is not fully
                    // transparent, so pure red (255,0,0) counts as empty.
                    if (pixel.R != 255 && pixel.A > 0) return false;
                }

                return true;
            }

            internal bool ColEmpty(int col)
            {
                for (var row = 0; row < imageHeight; row++)
                {
                    var pixel = sender.GetPixel(col, row);
                    if (pixel.R != 255 && pixel.A > 0) return false;
                }

                return true;
            }
        }
        
        public static System.Drawing.Bitmap AddBorder(System.Drawing.Bitmap b, System.Drawing.Color color, int BorderWidth)
        {
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(b.Width + (BorderWidth * 2), b.Height + (BorderWidth * 2));
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.Clear(color);
            // The offsets equal BorderWidth: a 100x40 image with border 5 becomes 110x50, drawn at
            // (5,5) over the cleared color.
            var w = (bmp.Width - b.Width) / 2;
            var h = (bmp.Height - b.Height) / 2;
            g.DrawImage(b, new System.Drawing.Point(w, h));
            g.Dispose();
            return bmp;
        }

        internal static System.Drawing.Bitmap CropImage(System.Drawing.Bitmap img, Rectangle CropArea)
        {
            // Cloning from a working copy leaves img untouched and lets the copy be disposed on
            // both paths; the crop belongs to the caller.
            System.Drawing.Bitmap source = new System.Drawing.Bitmap(img);
            try
            {
                System.Drawing.Bitmap bmp = source.Clone(CropArea, source.PixelFormat);
                source.Dispose();
                return bmp;
            }
            catch (OutOfMemoryException)
            {
                try
                {
                    source.Dispose();
                }
                catch
                {
                }

                // Callers see a general Exception with a host-memory message here, not an
                // OutOfMemoryException.
                throw new Exception("This hosting environment has a System Configured Maximum Heap Memory " +
                                    "Please Increase Docker Container Memory, Virtual Machine RAM, or run on Native OS." +
                                    "More info at https://ironpdf.com/faq/#increase-hosting-memory ");
            }
        }
        
        public static System.Drawing.Bitmap RotateImageToAutoCorrect(System.Drawing.Bitmap b, int brightness)
        {
            var currentFormat = b.PixelFormat;
            // Only a format named Format1bppIndexed is cloned as is; every other format goes
            // through BitonalConverter before skew detection.
            bool IsBitonal = currentFormat.ToString().Equals("Format1bppIndexed");
            System.Drawing.Bitmap bmp;
            if (IsBitonal)
            {
                bmp = (System.Drawing.Bitmap)b.Clone();
            }
            else
            {
                bmp = ImageFilters.Instance.BitonalConverter.Apply(b);
            }

            Double angle = new AngleDetector { Brightness = brightness }.DiscoverSkewAngle(bmp);
            // Any multiple of 360, including 0, means no rotation, and the bitonal working copy is
            // returned rather than b.
            if (angle % 360 == 0) { return bmp; }

            var rotatedImage = new ImageSkewCorrector(angle) { FillColor = Color.Black }.Apply(bmp);
            // The working copy is released once the corrected image exists, leaving b untouched.
            bmp.Dispose();
            return rotatedImage;
        }
    }
}

/*
 * Prepares bitmaps for barcode reading and cuts barcode regions out of them with System.Drawing.
 * Inputs of several kinds are first turned into a Bitmap by BitmapConv. Separate cleaning, border,
 * resize, rotate and trim steps each take a bitmap and hand back a processed one. Cropping starts
 * from a caller-given rectangle or from a barcode's corner points; a box that is only one pixel
 * thin is widened by sampling brightness along it, then clamped to the image and cut out. Some
 * methods return the very instance they were given rather than a new bitmap, so callers must track
 * which object they own and may dispose.
 */
using DrabeRelCode.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal static partial class ImageProcessing
    {
        #region C("Cleaning" images)

        #region - Cleaning image

        /// <summary>
        /// Turns all pixels with a brightness above brightness_limit, and all strongly coloured pixels, white to boost scanned images 
        /// to higher rates of success.
        /// </summary>
        internal static System.Drawing.Bitmap RemoveNonDarks(System.Drawing.Bitmap InBitmap, float brightness_limit = 0.3f, float colorLimit = 0.4f)
        {
            // Spread threshold in 0–255 channel units; with the default 0.4 this is 102.
            float skewp = 255 * colorLimit;

            // The source is redrawn onto a fresh 32bpp ARGB canvas, so the input bitmap is never
            // modified and the caller owns the returned one.
            Bitmap OutBitmap = new Bitmap(InBitmap.Width, InBitmap.Height, PixelFormat.Format32bppArgb);
            using (Graphics gc = Graphics.FromImage(OutBitmap))
            {
                //Copy source image
                gc.DrawImage(InBitmap, 0, 0);
            }

            for (int j = 0; j < OutBitmap.Width; j++)
            {
                for (int k = 0; k < OutBitmap.Height; k++)
                {

                    var col = OutBitmap.GetPixel(j, k);

                    // GetBrightness is the HSL lightness, (max channel + min channel) / 2 / 255.
                    // For example, (60,50,50) gives 110/510 ≈ 0.22 and stays under the default
                    // 0.3.
                    if (col.GetBrightness() > brightness_limit)
                    {
                        OutBitmap.SetPixel(j, k, Color.White);
                        continue;
                    }

                    //Can be skew colours
                    if (Math.Max(col.R, Math.Max(col.G, col.B)) - skewp > Math.Min(col.R, Math.Min(col.G, col.B)))
                    {
                        // Dark but saturated pixels are also whitened. With the default skewp of
                        // 102, the pixel (120,10,10) has brightness 130/510 ≈ 0.25, but its spread
                        // of 110 exceeds 102, so it turns white. Dark grey (60,50,50) has a spread
                        // of 10 and is kept.
                        OutBitmap.SetPixel(j, k, Color.White);
                    }
                }
            }

            return OutBitmap;
        }

        /// <summary>
        /// Crops the bitmap to the bounding box of its non-background pixels, then passes the crop
        /// through UpScaleImage. A pixel counts as background when the low byte of its 32bpp ARGB
        /// value (the blue channel) is 255. Any failure inside returns a clone of the input
        /// instead.
        /// </summary>
        internal static System.Drawing.Bitmap Trim(System.Drawing.Bitmap img)
        {
            try
            {
                // With 32 bits per pixel a row is exactly Width ints, so the flat index i maps to
                // y = i / Width and x = i % Width.
                var sourceData = img.LockBits(new Rectangle(Point.Empty, img.Size),
                                     ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

                var data = new int[img.Height * img.Width];
                Marshal.Copy(sourceData.Scan0, data, 0, data.Length);
                img.UnlockBits(sourceData);

                // left starts past the right edge and minX at 0, so the first found pixel sets
                // both. minX ends up holding the rightmost column found.
                int left = sourceData.Width, top = sourceData.Height, minX = 0, maxY = 0;
                // Row-major scan from the start; the first non-background pixel fixes the top row
                // and seeds the column range.
                for (int i = 0; i < data.Length; i++)
                    if ((data[i] & 0xFF) != 0xFF)
                    {
                        int y = i / sourceData.Width, x = (i % sourceData.Width);
                        if (left > x)
                            left = x;
                        if (minX < x)
                            minX = x;
                        maxY = y;
                        top = y;
                        break;
                    }

                // Scan backwards for the last non-background pixel; it fixes maxY and may widen
                // the column range.
                for (int i = data.Length - 1; i >= 0; i--)
                    if ((data[i] & 0xFF) != 0xFF)
                    {
                        int y = i / sourceData.Width, x = i % sourceData.Width;
                        if (left > x)
                            left = x;
                        if (minX < x)
                            minX = x;
                        maxY = y;
                        break;
                    }

                // The two scans only saw one pixel in each extreme row, so every row between them
                // is rechecked for pixels further left or right. In this loop x indexes rows and y
                // indexes columns. Example on a 10x10 image with ink at (3,2), (1,5) and (6,7):
                // the scans give top 2, maxY 7, left 3, minX 6; row 5 moves left to 1, so the crop
                // is 6x6.
                if (maxY > top)
                {
                    for (int x = top; x <= maxY; x++)
                    {
                        // Search only columns left of the current left edge; the first hit in a
                        // row is that row's leftmost ink.
                        for (int y = 0; y < left; y++)
                            if ((data[x * sourceData.Width + y] & 0xFF) != 0xFF && left > y)
                            {
                                left = y;
                                break;
                            }
                        // Search from the right edge down to just past minX; the first hit is that
                        // row's rightmost ink.
                        for (int y = sourceData.Width - 1; y > minX; y--)
                            if ((data[x * sourceData.Width + y] & 0xFF) != 0xFF && minX < y)
                            {
                                minX = y;
                                break;
                            }
                    }
                }

                // On an all-background image neither scan breaks, so width becomes 1 - Width. The
                // array allocation or the Bitmap constructor then throws, and the catch returns a
                // clone.
                int width = minX - left + 1;
                int height = maxY - top + 1;

                // Each kept row is one contiguous run of width ints starting at column left, so
                // one Array.Copy per row suffices.
                var cropData = new int[width * height];
                for (int i = top; i <= maxY; i++)
                    Array.Copy(data, i * sourceData.Width + left, cropData, (i - top) * width, width);

                // The result is created with the source pixel format but written through a 32bpp
                // ARGB lock.
                var ret = new System.Drawing.Bitmap(width, height, img.PixelFormat);
                var retData = ret.LockBits(new Rectangle(0, 0, width, height),
                                           ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(cropData, 0, retData.Scan0, cropData.Length);
                ret.UnlockBits(retData);
                // UpScaleImage may dispose ret and return a resized copy, so only its return value
                // may be used.
                return UpScaleImage(ret);
            }
            catch
            {
                // The clone gives the caller a bitmap it can dispose independently of the input.
                return (System.Drawing.Bitmap)(img.Clone());
            }

        }

        #endregion
        #endregion

        #region General/All ("crops" and "resizes" images)

        #region - Border - Resize - Deskew

        /// <summary>
        /// Surrounds an image in a certain color and size to provide a frame for barcode recognition.
        /// </summary>
        /// <param name="size"> BorderSize </param>
        internal static System.Drawing.Bitmap AddBorder(System.Drawing.Bitmap image, Color color, int size)
        {
            try
            {
                //Create a new bitmap object with extra two units in width and height. 
                var newImage = new Bitmap(image.Width + (size * 2), image.Height + (size * 2));

                //Create an graphics object
                var g = Graphics.FromImage(newImage);

                //Set background color
                g.Clear(color);

                // The offsets equal size, so the image sits centred. Example: 100x50 with size 10
                // gives a 120x70 canvas with the image drawn at (10,10).
                int x = (newImage.Width - image.Width) / 2; // Center the image by one unit left on X
                int y = (newImage.Height - image.Height) / 2; // Center the image by one unit from top on Y

                //Draw image
                g.DrawImage(image, new Point(x, y));
                g.Dispose();
                return newImage;
            }
            catch (Exception ex)
            {
                // Any GDI+ failure is rethrown as DrabeRelCodeException carrying the original and
                // intended sizes, with the original exception inside.
                throw new DrabeRelCodeException(string.Format("Error when adding image border with size of {0}x{1} to border of {2}x{3}", image.Width, image.Height, image.Width + (size * 2), image.Height + (size * 2)), ex);
            }
        }

        /// <summary>
        /// Resizes an image.
        /// </summary>
        internal static System.Drawing.Bitmap ResizeImage(System.Drawing.Bitmap imgToResize, Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            // Per-axis scale factors; the smaller one is used so the result fits inside size and
            // keeps the aspect ratio.
            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            // Truncated to int. Example: 400x200 into 300x300 gives factors 0.75 and 1.5, so 0.75
            // is used and the result is 300x150.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bm = new Bitmap(destWidth, destHeight);
            using (var gc = Graphics.FromImage(bm))
            {
                gc.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gc.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            }

            return bm;
        }

        /// <summary>
        /// Gives an image an unskewed view to increases detection accuracy in some cases.
        /// </summary>
        internal static Bitmap Deskew(Bitmap inputImage, int MaxAngle)
        {
            Bitmap clone;
            // 24bpp RGB input is only cloned; any other format goes through the converter, so the
            // skew detector always works on a separate copy.
            if (inputImage.PixelFormat.ToString().Equals("Format24bppRgb"))
            {
                clone = (Bitmap)inputImage.Clone();
            }
            else
            {
                clone = PixelFormatConversion.Converter.Instance.ConvertTo24bppPArgb(inputImage);
            }
            // MaxAngle is passed as the detector's largest skew angle it will report.
            var skewAngle = new DocumentSkewDetector { MaxSkewDegree = MaxAngle }.GetSkewAngle(clone);

            // A zero or full-turn angle needs no rotation, and the copy is returned as is; the
            // caller owns it.
            if (skewAngle % 360 == 0)
            {
                return clone;
            }

            // The rotated result is a new bitmap with black in the uncovered corners, so the
            // intermediate copy is disposed.
            var finished = new ImageRotator(skewAngle)
            {
                Fill = Color.Black,
            }.RotateImage(clone);
            clone.Dispose();
            return finished;
        }

        /// <summary>
        /// Returns a bitmap from several different types of inputted item. Such as: Image, Stream, Byte[], Bitmap etc.
        /// </summary>
        internal static System.Drawing.Bitmap BitmapConv(object InputImage)
        {
            // Called on every conversion, before any input is examined.
            DrawingEnvironment.Initialize();
            // A string is treated as a file path.
            if (InputImage is string InputImageAsPath)
            {
                return ExtractBitmapFromPath(InputImageAsPath);
            }
            // A Bitmap is returned as the same instance, not a copy.
            if (InputImage is Bitmap)
            {
                return (Bitmap)InputImage;
            }
            if (InputImage is System.Drawing.Image)
            {
                return (Bitmap)InputImage;
            }
            if (InputImage is byte[])
            {
                //Byte[]
                try
                {
                    // The byte array is read through a MemoryStream that is disposed when this
                    // block exits.
                    using (var ms = new MemoryStream((byte[])InputImage))
                    {
                        var rr = Image.FromStream(ms);
                        return (Bitmap)rr;
                    }
                }
                catch (Exception ex)
                {
                    // Frame 2 of the current stack is used to name a calling method in the error
                    // message.
                    string Method = new StackTrace().GetFrame(2).GetMethod().Name;
                    throw new DrabeRelCodeFileException(
                      string.Format(
                        "Cannot get Image from Byte[] in {0}, make sure the byte array contains a supported image or file formats such as *.png, *.gif etc.",
                           Method), ex);
                }
            }
            // The caller's stream is read from its current position and is not disposed here.
            if (InputImage is Stream)
            {
                try
                {
                    var rr = Image.FromStream((Stream)InputImage);
                    return (Bitmap)rr;
                }
                catch (Exception ex)
                {
                    string Method = new StackTrace().GetFrame(2).GetMethod().Name;
                    throw new DrabeRelCodeFileException(string.Format("Cannot get Image from Stream in {0}, make sure the stream contains a supported image or file formats such as *.png, *.gif etc.", Method), ex);
                }
            }
            else
            {
                // Any other type ends in DrabeRelCodeFileException naming that type.
                throw new DrabeRelCodeFileException(string.Format("Cannot get Image from " + InputImage.GetType()));
            }
        }

        #endregion
        #endregion

        #region Crop("crop" an image)

        /// <summary>
        /// Produces a cropped image using the barcode oriantation to produce a bitmap that is aligned with the barcode.
        /// </summary>
        internal static Bitmap CropImageFromOriginal(BarcodeResult barcode, Bitmap original, Rectangle? cropArea = null)
        {
            Bitmap Crop = null;

            //Get Cropping Rectangle
            Rectangle? cropMap = cropArea.HasValue ? TrimCropArea(original, cropArea.Value) : GetCropArea(barcode, original);
            // A crop is only produced while BarcodeReader.CaptureBarcodeImages is set; otherwise,
            // or when no area could be found, the result is null.
            if (BarcodeReader.CaptureBarcodeImages && Crop == null)
            {
                // Crop Image
                if (!cropMap.HasValue) { Crop = null; }
                else
                {
                    Crop = CropImage(original, cropMap.Value);
                }
            }

            return Crop;

        }

        /// <summary>
        /// Gets the area of a bitmap that holds the inputted barcode.
        /// </summary>
        internal static Rectangle? GetCropArea(BarcodeResult barcode, Bitmap original)
        {

            //Find bounding box
            if (barcode.Points == null || barcode.Points.Length == 0) { return null; }

            // -1 marks "not yet set". Each bound takes the min or max of the corresponding point
            // coordinate.
            int left = -1;
            int right = -1;
            int bottom = -1;
            int top = -1;
            foreach (var point in barcode.Points)
            {
                // For barcodes found on the Left angle the axes are swapped: Y values feed
                // left/right and X values feed bottom/top.
                if (BarcodeOrientationHelper.GetBarcodeOrientation((barcode)) == BarcodeOrientationHelper.FoundOnAngle.Left)
                {
                    if (left == -1 || point.Y < left) { left = (int)point.Y; }
                    if (right == -1 || point.Y > right) { right = (int)point.Y; }
                    if (bottom == -1 || point.X < bottom) { bottom = (int)point.X; }
                    if (top == -1 || point.X > top) { top = (int)point.X; }
                }
                else
                {
                    if (left == -1 || point.X < left) { left = (int)point.X; }
                    if (right == -1 || point.X > right) { right = (int)point.X; }
                    if (bottom == -1 || point.Y < bottom) { bottom = (int)point.Y; }
                    if (top == -1 || point.Y > top) { top = (int)point.Y; }
                }
            }

            //Ensure Area
            bool addHighCrop = false;
            bool addLowCrop = false;
            // Only a box that is one pixel wide or tall is widened. Any other box is kept as the
            // points describe it.
            if (right > -1 || top > -1)
            {
                //Ensure vertical area
                //Barcode is horizontal
                if (right == left)
                {
                    // A zero-width box is padded 10 pixels each side, then shifted back inside the
                    // image. Example: left = right = 3 becomes -7..13, then shifts to 0..20.
                    addHighCrop = true;
                    left -= 10;
                    right += 10;
                    if (left < 0)
                    {
                        right -= left;
                        left = 0;
                    }
                    if (right > original.Width)
                    {
                        left -= right - original.Width;
                        right = original.Width;
                    }
                    if (left < 0) { left = 0; }
                }

                //Ensure horizontal area
                //Barcode is vertical
                if (top == bottom)
                {
                    // Same padding on the vertical axis: bottom and top move 10 pixels apart and
                    // are shifted back inside 0..Height.
                    addLowCrop = true;
                    bottom -= 10;
                    top += 10;
                    if (bottom < 0)
                    {
                        top -= bottom;
                        bottom = 0;
                    }
                    if (top > original.Height)
                    {
                        bottom -= top - original.Height;
                        top = original.Height;
                    }
                    if (bottom < 0) { bottom = 0; }
                }

                //Get full rectangle using edge case findings
                if (addLowCrop)
                {
                    //Find Edge
                    var yBoundaries = FindYBounds(original, bottom, left, right);
                    // When both axes were degenerate, only the Y bounds are searched; left and
                    // right keep their 10-pixel padding.
                    bottom = yBoundaries[0];
                    top = yBoundaries[1];
                }
                else if (addHighCrop)
                {
                    var xBoundaries = FindXBounds(original, left, bottom, top);
                    left = xBoundaries[0];
                    right = xBoundaries[1];
                }
            }

            var cr = new Rectangle();

            cr.X = left;
            cr.Y = bottom;
            // Width and height are at least 1, so the rectangle is never empty before clamping.
            cr.Width = Math.Max(1, right - left);
            cr.Height = Math.Max(1, top - bottom);

            // Clamping can still return null, for example when left lies past the right edge of
            // the image.
            return TrimCropArea(original, cr);
        }

        /// <summary>
        /// Crops an image using a rectangle.
        /// </summary>
        internal static System.Drawing.Bitmap CropImage(System.Drawing.Bitmap img, Rectangle CropArea)
        {
            //Extract in memory to avoid "Out of memory / page fault" exceptions
            Bitmap old = new Bitmap(img);

            // The rectangle is clamped against the original; cloning happens on a full in-memory
            // copy of it.
            Rectangle? trimmedCrop = TrimCropArea(img, CropArea);

            try
            {
                // If clamping gives null, the original img instance itself is returned, not a crop
                // or a copy.
                var bmtp = trimmedCrop.HasValue ? old.Clone(trimmedCrop.Value, old.PixelFormat) : img;
                // The copy is disposed in both paths; the clone made from it is a separate bitmap.
                old.Dispose();
                return bmtp;
            }
            catch (OutOfMemoryException) //Artifact when decoding bitmap images. Output should be correct as crop happens in another space in memory.
            {
                try { old.Dispose(); } catch { }
                // An OutOfMemoryException from the clone becomes a plain Exception with this
                // message; other exceptions pass through unchanged.
                throw new Exception("Could not produce image due to System.OutOfMemoryException. This will not affect output.");
            }
        }

        #region -> Support methods

        /// <summary>
        /// Internal method to find a bounding box for a cropped image.
        /// </summary>
        internal static int[] FindYBounds(Bitmap finshed, int YStart, int XMin, int XMax)
        {
            // Sampling uses Random and the later ordering uses random Guid tie-breaks, so results
            // can vary between calls on the same image.
            var gen = new Random();

            var topBrights = new Dictionary<int, float>();
            var bottomBrights = new Dictionary<int, float>();

            // At most XMax - XMin random samples are taken along row YStart. Each x lands in
            // [XMin, XMax), and repeated x values overwrite earlier ones.
            for (int p = XMin; p < XMax && p < finshed.Width; p++)
            {
                // The upper bound of Random.Next is exclusive, so XMax itself is never sampled.
                int x = gen.Next(XMin, XMax);
                var pixel = finshed.GetPixel(x, YStart);
                var Brightness = pixel.GetBrightness();

                //Bottom
                if (Brightness < 0.2f)
                {
                    // Pixels darker than 0.2 are the dark samples and pixels brighter than 0.9 the
                    // light ones. Those in between are ignored.
                    bottomBrights[x] = Brightness;
                    // Sampling stops early once one set holds more than 49 entries and the other
                    // more than 50.
                    if (bottomBrights.Count() > 49 && topBrights.Count() > 50) { break; }
                }

                //Top
                if (Brightness > 0.9f)
                {
                    topBrights[x] = Brightness;
                    if (topBrights.Count() > 49 && bottomBrights.Count() > 50) { break; }
                }
            }

            //Darkest samples, searched for the next light pixel
            var findLit =
                bottomBrights.OrderBy(px => px.Value).ThenBy(x => Guid.NewGuid()).Take(36)
                    .Select(px => px.Key);


            //Go up and down counting pixles
            var upards = new List<int>();
            var downards = new List<int>();
            // From each of up to 36 darkest sample columns, walk down the rows (increasing y) to
            // the first pixel brighter than 0.75, and up to the first such pixel. The upward walk
            // stops before row 0.
            foreach (int LitPIXELOut in findLit)
            {
                for (int b = YStart; b < finshed.Height; b++)
                {
                    var tempPixel = finshed.GetPixel(LitPIXELOut, b);
                    if (tempPixel.GetBrightness() > 0.75f)
                    {
                        upards.Add(b);
                        break;
                    }
                }
                for (int b = YStart - 1; b > 0; b--)
                {
                    var tempPixel = finshed.GetPixel(LitPIXELOut, b);
                    if (tempPixel.GetBrightness() > 0.75f)
                    {
                        downards.Add(b);
                        break;
                    }
                }
            }

            //Brightest samples, searched for the next dark pixel
            var findNOTlit =
                topBrights.OrderByDescending(px => px.Value).ThenBy(x => Guid.NewGuid()).Take(36)
                    .Select(px => px.Key);

            //Go up and down counting pixles
            foreach (int LitPIXELOut in findNOTlit)
            {
                // The brightest samples are walked the same two ways, this time to the first pixel
                // darker than 0.1. Hits go into the same two lists.
                for (int b = YStart; b < finshed.Height; b++)
                {
                    var tempPixel = finshed.GetPixel(LitPIXELOut, b);
                    if (tempPixel.GetBrightness() < 0.1f)
                    {
                        upards.Add(b);
                        break;
                    }
                }
                for (int b = YStart - 1; b > 0; b--)
                {
                    var tempPixel = finshed.GetPixel(LitPIXELOut, b);
                    if (tempPixel.GetBrightness() < 0.1f)
                    {
                        downards.Add(b);
                        break;
                    }
                }
            }

            // The median of each list is taken, with YStart as the fallback when a list is empty.
            // Callers must guard like this, because GetMedian on an empty list indexes position 0
            // and throws. For an even count the upper middle is picked: [5,9,2,7] sorts to 2,5,7,9
            // and index ceil(1.5) = 2 gives 7.
            int endY = upards.Count() == 0 ? YStart : upards.GetMedian();
            int basY = downards.Count() == 0 ? YStart : downards.GetMedian();

            // Index 0 holds the bound from the upward walks and index 1 the bound from the
            // downward walks.
            return new[] { basY, endY };
        }

        /// <summary>
        /// Internal method to find a bounding box for a cropped image.
        /// </summary>
        internal static int[] FindXBounds(Bitmap finshed, int XStart, int YMin, int YMax)
        {
            // Same procedure as FindYBounds with the axes swapped: samples are taken down column
            // XStart and walks run along rows.
            var gen = new Random();

            var topBrights = new Dictionary<int, float>();
            var bottomBrights = new Dictionary<int, float>();

            // The sample count is YMax - YMin, with each y in [YMin, YMax).
            for (int p = YMin; p < YMax; p++)
            {
                int y = gen.Next(YMin, YMax);
                var pixel = finshed.GetPixel(XStart, y);
                var Brightness = pixel.GetBrightness();

                //Bottom
                if (Brightness < 0.2f)
                {
                    bottomBrights[y] = Brightness;
                    if (bottomBrights.Count() > 49 && topBrights.Count() > 50) { break; }
                }

                //Top
                if (Brightness > 0.9f)
                {
                    topBrights[y] = Brightness;
                    if (topBrights.Count() > 49 && bottomBrights.Count() > 50) { break; }
                }
            }

            //Darkest samples, searched for the next light pixel
            var findLit =
                bottomBrights.OrderBy(px => px.Value).ThenBy(x => Guid.NewGuid()).Take(36)
                    .Select(px => px.Key);


            //Go left and right counting x pixles
            var upards = new List<int>();
            var downards = new List<int>();
            foreach (int LitPIXELOut in findLit)
            {
                // Walk right from XStart to the first pixel brighter than 0.75, then left from
                // XStart - 1. The leftward walk stops before column 0.
                for (int b = XStart; b < finshed.Width; b++)
                {
                    var tempPixel = finshed.GetPixel(b, LitPIXELOut);
                    if (tempPixel.GetBrightness() > 0.75f)
                    {
                        upards.Add(b);
                        break;
                    }
                }
                for (int b = XStart - 1; b > 0; b--)
                {
                    var tempPixel = finshed.GetPixel(b, LitPIXELOut);
                    if (tempPixel.GetBrightness() > 0.75f)
                    {
                        downards.Add(b);
                        break;
                    }
                }
            }

            //Brightest samples, searched for the next dark pixel
            var findNOTlit =
                topBrights.OrderByDescending(px => px.Value).ThenBy(x => Guid.NewGuid()).Take(36)
                    .Select(px => px.Key);

            //Go left and right counting pixles
            foreach (int LitPIXELOut in findNOTlit)
            {
                for (int b = XStart; b < finshed.Width; b++)
                {
                    var tempPixel = finshed.GetPixel(b, LitPIXELOut);
                    if (tempPixel.GetBrightness() < 0.1f)
                    {
                        upards.Add(b);
                        break;
                    }
                }
                for (int b = XStart - 1; b > 0; b--)
                {
                    var tempPixel = finshed.GetPixel(b, LitPIXELOut);
                    if (tempPixel.GetBrightness() < 0.1f)
                    {
                        downards.Add(b);
                        break;
                    }
                }
            }

            // Despite the Y names, both values are x positions. Index 0 is the left bound and
            // index 1 the right bound, each falling back to XStart.
            int endY = upards.Count() == 0 ? XStart : upards.GetMedian();
            int basY = downards.Count() == 0 ? XStart : downards.GetMedian();

            return new[] { basY, endY };
        }

        /// <summary>
        /// Trims a Rectangle representational crop on a bitmap, ensuring there are no divide by zero errors when trying to crop an image. 
        /// </summary>
        static Rectangle? TrimCropArea(Bitmap bv, Rectangle bw)
        {
            // Returns the requested rectangle clamped to the bitmap, or null when nothing usable
            // remains.
            int iWidth = bv.Width;
            int iHeight = bv.Height;
            // Negative origins are moved to 0 without reducing the width or height.
            int x = bw.X > 0 ? bw.X : 0;
            int y = bw.Y > 0 ? bw.Y : 0;
            // A zero or negative size means "use the full bitmap dimension".
            int width = bw.Width > 0 ? bw.Width : bv.Width;
            int height = bw.Height > 0 ? bw.Height : bv.Height;

            int areaWidth = x + width;
            int areaHeight = y + height;

            int resultWidth = width;
            int resultHeight = height;
            // Overhang past the right or bottom edge is cut off. Example: on a 100x80 image,
            // (-5,70,50,20) becomes (0,70,50,10).
            if (areaWidth > iWidth) { resultWidth = iWidth - x; }
            if (areaHeight > iHeight) { resultHeight = iHeight - y; }
            // A non-positive result, as when x or y lies at or past the edge, or a result larger
            // than the image gives null.
            if (resultWidth <= 0 || resultWidth > iWidth || resultHeight <= 0 || resultHeight > iHeight) { return null; }

            return new Rectangle(x, y, resultWidth, resultHeight);
        }

        #endregion
        #endregion

        #region Helper methods

        #region -> Crop Images methods

        /// <summary>
        /// Internal method for getting the a median value from a list.
        /// </summary>
        private static T GetMedian<T>(this IEnumerable<T> sourceNumbers)
        {
            //Finding Median value
            int medianValue = (int)Math.Ceiling((sourceNumbers.Count() - 1) / 2.0);

            //Return if valid
            return (medianValue >= 0 ? sourceNumbers.ToList().OrderBy(x => x).ToArray()[medianValue] : default(T));
        }

        /// <summary>
        /// Internal method for combining several Image objects.
        /// </summary>
        private static Bitmap CombineBitmap(IEnumerable<Image> images)
        {
            // The sequence is materialised once because it is enumerated twice: once for sizing
            // and once for drawing.
            var img = images as IList<Image> ?? images.ToList();

            // The canvas is the sum of all widths by the tallest height; shorter images leave the
            // rest of their column unpainted.
            int width = 0;
            int height = 0;

            foreach (Image image in img)
            {
                width += image.Width;
                height = image.Height > height ? image.Height : height;
            }

            //create a bitmap to hold the combined image
            Bitmap finalImage = new Bitmap(width, height);

            //get a graphics object from the image so we can draw on it
            using (Graphics g = Graphics.FromImage(finalImage))
            {
                // Images are placed left to right, top-aligned, each starting where the previous
                // one ended.
                int MovingLeft = 0;
                foreach (Image image in img)
                {
                    g.DrawImage(image, MovingLeft, 0);
                    MovingLeft += image.Width;
                }
            }

            return finalImage;
        }

        #endregion
        #region -> Processing Images methods

        /// <summary>
        /// Rotates about the centre onto a canvas sized to the rotated bounds, using bicubic
        /// interpolation.
        /// </summary>
        internal static Bitmap RotateBicubic(Bitmap img, float rotationAngle)
        {
            double angleRadians = Math.PI * rotationAngle / 180.0;

            double x1 = img.Width;
            double y1 = img.Height;

            // The size formula adds cos and sin terms as they are, so it equals the rotated
            // bounding box for angles from 0 to 90 degrees. Example: a 100x50 image at 30° gives
            // 111.6 x 93.3, rounded up to 112x94.
            double x2 = Math.Cos(angleRadians) * x1 + Math.Sin(angleRadians) * y1;
            double y2 = Math.Cos(angleRadians) * y1 + Math.Sin(angleRadians) * x1;

            int newW = (int)Math.Ceiling(x2);
            int newH = (int)Math.Ceiling(y2);

            Bitmap bmp = new Bitmap(newW, newH);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Moving the origin to the centre, rotating, and moving it back makes the rotation
                // pivot on the canvas centre.
                g.TranslateTransform(bmp.Width / 2f, bmp.Height / 2f);
                g.RotateTransform(rotationAngle);
                g.TranslateTransform(-(float)bmp.Width / 2f, -(float)bmp.Height / 2f);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The image is drawn centred using integer halves. In the 112x94 example it is
                // drawn at (6,22).
                g.DrawImage(img, new PointF(bmp.Width / 2 - img.Width / 2, bmp.Height / 2 - img.Height / 2));
            }
            return bmp;
        }

        /// <summary>
        /// Trims white or transparent borders from an image.
        /// </summary>
        public static Bitmap DeskewViaAlpha(Bitmap img)
        {
            // A pixel counts as blank when it is fully transparent or its red channel is 255;
            // green and blue are not checked.
            Func<int, bool> allWhiteRow = row =>
            {
                for (int i = 0; i < img.Width; ++i)
                {
                    var pixel = img.GetPixel(i, row);
                    if (pixel.R != 255 && pixel.A > 0)
                    {
                        return false;
                    }
                }
                return true;
            };

            Func<int, bool> allWhiteColumn = col =>
            {
                for (int i = 0; i < img.Height; ++i)
                {
                    var pixel = img.GetPixel(col, i);
                    if (pixel.R != 255 && pixel.A > 0)
                    {
                        return false;
                    }
                }
                return true;
            };

            // topY ends at the first row with any non-blank pixel, or at Height if every row is
            // blank.
            int topY = 0;
            for (int row = 0; row < img.Height; ++row)
            {
                if (!allWhiteRow(row))
                    break;
                topY = row + 1;
            }

            // bottomY ends at the last non-blank row. The loop never tests row 0, so on an
            // all-blank image it stops at 0.
            int bottomY = img.Height - 1;
            for (int row = bottomY; row > 0; --row)
            {
                if (!allWhiteRow(row))
                    break;
                bottomY = row - 1;
            }

            int leftX = 0;
            for (int col = 0; col < img.Width; ++col)
            {
                if (!allWhiteColumn(col))
                    break;
                leftX = col + 1;
            }

            int rightX = img.Width - 1;
            for (int col = rightX; col > 0; --col)
            {
                if (!allWhiteColumn(col))
                    break;
                rightX = col - 1;
            }

            // This exact combination arises when every pixel is blank. The input instance is then
            // returned unchanged, not a copy.
            if (rightX == 0 && bottomY == 0 && leftX == img.Width && topY == img.Height)
            {
                return img;
            }

            // Example: on a 10x10 image whose only ink spans rows 2–5 and columns 3–7, this gives
            // a 5x4 result.
            int newWidth = rightX - leftX + 1;
            int newHeight = bottomY - topY + 1;

            try
            {
                Bitmap target = new Bitmap(newWidth, newHeight);
                using (Graphics g = Graphics.FromImage(target))
                {
                    // The source rectangle starting at (leftX, topY) is copied pixel for pixel
                    // into a new bitmap the caller owns.
                    g.DrawImage(img, new RectangleF(0f, 0f, newWidth, newHeight), new RectangleF(leftX, topY, newWidth, newHeight), GraphicsUnit.Pixel);
                }
                return target;
            }
            catch (Exception e)
            {
                throw new Exception($"Image cloning error topY:{topY} bottomY:{bottomY} leftX:{leftX} rightX:{rightX}", e);
            }
        }
        #endregion

        #region -> Bitmap/Image manipilation methods

        /// <summary>
        /// Upscales an image if the image is smaller than 300px.
        /// </summary>
        private static Bitmap UpScaleImage(Bitmap bm)
        {
            // Enlarges small bitmaps so the longer side reaches 300 pixels, keeping the aspect
            // ratio.
            int w = bm.Width;
            int h = bm.Height;
            int max_size = 300;

            // Only bitmaps at least 300 pixels on both sides come back as the same instance.
            if (w >= max_size && h >= max_size)
            {
                return bm;
            }

            int maxLength = Math.Max(bm.Width, bm.Height);
            // Example: 150x100 gives 300/150 = 2, so the result is 300x200.
            double multi = (double)max_size / maxLength;

            // If one side is already at least 300, the factor is clamped to 1. Example: 600x100
            // would give 0.5, which becomes 1, so the result is a same-size redrawn copy.
            if (multi < 1) { multi = 1; }

            Size size = new Size((int)(bm.Width * multi), (int)(bm.Height * multi));
            var r = ResizeImage(bm, size);
            // The input is disposed here, so callers must use only the returned bitmap.
            bm.Dispose();
            return r;
        }

        #endregion

        #endregion
    }
}

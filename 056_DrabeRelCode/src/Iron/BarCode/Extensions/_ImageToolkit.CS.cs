/*
 * Image helpers for barcode reading: they turn streams into byte arrays or memory streams, decode
 * TIFF pages and animation frames into RGBA images, and crop, pad, filter and recolor images.
 * MarginHorizontal and MarginVertical estimate where a barcode's bars begin and end along a scan
 * line, using random sampling followed by median voting. The methods share no state. Each call
 * works only on the image or stream it is given, apart from the random sampling and the filter
 * delegation to ReaderClient.Instance.
 */
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using DrabeRelCode.ReaderInternals;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

#pragma warning disable CA1416 // Validate platform compatibility - intentional cross-platform usage
using Color = IronSoftware.Drawing.Color;
using Rectangle = IronSoftware.Drawing.Rectangle;
// ReSharper disable MustUseReturnValue
namespace Iron.BarCode.Extensions
{
    internal static class ImageToolkit
    {
        /// <summary>
        /// Copy chunk size for Reader1 and ToMemoryStream: 16 × 1024 = 16384 bytes per Read call.
        /// </summary>
        private const int BufferSize = 16 * 1024;
        /// <summary>
        /// Brightness thresholds on the 0–1 scale the margin scans use. Below 0.2 counts as dark
        /// and above 0.8 as bright when sampling; 0.5 is the crossing point when walking away from
        /// the scan line.
        /// </summary>
        private const float MarginHorizontalMin = 0.2f;
        private const float MarginHorizontalMax = 0.8f;
        private const float MarginHorizontalMin2 = 0.5f;
        private const float MarginHorizontalMax2 = 0.5f;
        /// <summary>
        /// The sampling loop stops early once one class has more than 50 entries and the other has
        /// more than 20.
        /// </summary>
        private const int MarginHorizontalThreshold = 50;
        private const int MarginHorizontalWhite = 20;
        /// <summary>
        /// Up to 30 of the most extreme dark and 30 of the most extreme bright positions are
        /// walked.
        /// </summary>
        private const int MarginHorizontalHalfCheckLen = 30;
        private const float MedianDivisor = 2f;

        /// <summary>
        /// Rewinds the stream before copying, so the whole content is returned no matter where the
        /// caller left the position. The stream must be seekable, and its position is left at the
        /// end.
        /// </summary>
        internal static byte[] Reader1(Stream stream)
        {
            var buffer = new byte[BufferSize];
            stream.Seek(0, SeekOrigin.Begin);
            using MemoryStream ms = new MemoryStream();
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }

            return ms.ToArray();
        }

        /// <summary>
        /// Builds the axis-aligned box around the result's corner points, clamped to the image. For
        /// example, points with X from 10 to 50 on an image 40 wide give X = 10, right edge min(39,
        /// 50) = 39, and Width = 29. A degenerate box still gets a size of 1.
        /// </summary>
        internal static Rectangle GetCropRectFromBarcodeResult(BarcodeResult.ReaderRectangle rect, Image<Rgba32> resizedImage)
        {
            var x = (int)Math.Max(0, rect.Points.Min(x => x.X));
            var y = (int)Math.Max(0, rect.Points.Min(x => x.Y));
            var width = (int)Math.Min(resizedImage.Width - 1, rect.Points.Max(x => x.X));
            var height = (int)Math.Min(resizedImage.Height - 1, rect.Points.Max(x => x.Y));

            return new Rectangle()
            {
                X = x,
                Y = y,
                Width = Math.Max(1, width - x),
                Height = Math.Max(1, height - y)
            };
        }

        // Code to calculate the auto margin.
        internal static int[] MarginHorizontal(Image<Rgba32> image, int horizontalLine, int start, int end)
        {
            // Random sampling makes the result differ between calls on the same image.
            var rnd = new Random();

            var pixelsMin = new Dictionary<int, float>();
            var pixelsMax = new Dictionary<int, float>();

            // Collects dark and bright columns along row horizontalLine, keyed by column so
            // repeats overwrite. Each one is then walked vertically to find where its bar or gap
            // ends.
            for (int i = start; i < end && i < image.Width; i++)
            {
                int y = horizontalLine;
                // Samples random columns in [start, end) rather than scanning in order, so a run
                // of pixels cannot dominate; columns past the image width are never drawn. The
                // loop runs at most end - start times, and the same column may
                // be drawn more than once, overwriting its entry.
                int x = rnd.Next(start, Math.Min(end, image.Width));
                var point = image[x, y];

                // Luminance is divided by 255 so it can be compared with the fractional
                // thresholds.
                var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                if (pixelBrightness < MarginHorizontalMin)
                {
                    pixelsMin[x] = pixelBrightness;
                    if (pixelsMin.Count() > MarginHorizontalThreshold && pixelsMax.Count() > MarginHorizontalWhite)
                    {
                        break;
                    }
                }

                if (pixelBrightness > MarginHorizontalMax)
                {
                    pixelsMax[x] = pixelBrightness;

                    if (pixelsMax.Count() > MarginHorizontalThreshold && pixelsMin.Count() > MarginHorizontalWhite)
                    {
                        break;
                    }
                }
            }

            // Keeps the darkest and brightest columns. Ties are broken by fresh GUIDs, so
            // equal-brightness columns are chosen in random order.
            var minVals = pixelsMin.OrderBy(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(MarginHorizontalHalfCheckLen).Select(x => x.Key);
            var maxVals = pixelsMax.OrderByDescending(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(MarginHorizontalHalfCheckLen).Select(x => x.Key);

            var listpixels = new List<int>();
            var listMinPixels = new List<int>();

            // For each dark column, the first pixel brighter than 0.5 going down marks a bottom
            // edge, and going up marks a top edge. Columns that never cross add nothing.
            foreach (var x in minVals)
            {
                for (int y = horizontalLine; y < image.Height; y++)
                {
                    var point = image[x, y];

                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness > MarginHorizontalMin2)
                    {
                        listpixels.Add(y);

                        break;
                    }
                }


                for (int y = horizontalLine - 1; y > 0; y--)
                {
                    var point = image[x, y];

                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness > MarginHorizontalMin2)
                    {
                        listMinPixels.Add(y);

                        break;
                    }
                }
            }

            // Bright columns are walked the same way, but the edge is the first pixel darker than
            // 0.5. Both kinds feed the same two edge lists.
            foreach (var x in maxVals)
            {
                for (int y = horizontalLine; y < image.Height; y++)
                {
                    var point = image[x, y];

                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness < MarginHorizontalMax2)
                    {
                        listpixels.Add(y);

                        break;
                    }
                }
                for (int y = horizontalLine - 1; y > 0; y--)
                {
                    var point = image[x, y];

                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness < MarginHorizontalMax2)
                    {
                        listMinPixels.Add(y);

                        break;
                    }
                }
            }

            // The median of the edges found is used, so a few columns that stop early or late do
            // not move the result. With no edges found, the scan line itself is returned. The
            // result is [top, bottom].
            var maxPixel = !listpixels.Any() ? horizontalLine : listpixels.FindMedian();

            var minPixel = !listMinPixels.Any() ? horizontalLine : listMinPixels.FindMedian();

            return new[] { minPixel, maxPixel };
        }

        /// <summary>
        /// Same procedure rotated: rows in [start, end) along column verticalLine are sampled, then
        /// walked horizontally, giving [left, right]. Callers must keep end within the image
        /// height, since the sampled rows are not clamped here.
        /// </summary>
        internal static int[] MarginVertical(Image<Rgba32> image, int verticalLine, int start, int end)
        {
            var rnd = new Random();

            var pixelsMin = new Dictionary<int, float>();
            var pixelsMax = new Dictionary<int, float>();

            for (int y = start; y < end; y++)
            {
                int x = verticalLine;
                int yPixel = rnd.Next(start, end);
                var point = image[x, yPixel];
                var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                if (pixelBrightness < MarginHorizontalMin)
                {
                    pixelsMin[yPixel] = pixelBrightness;
                    if (pixelsMin.Count() > MarginHorizontalThreshold && pixelsMax.Count() > MarginHorizontalWhite)
                    {
                        break;
                    }
                }

                if (pixelBrightness > MarginHorizontalMax)
                {
                    pixelsMax[yPixel] = pixelBrightness;

                    if (pixelsMax.Count() > MarginHorizontalThreshold && pixelsMin.Count() > MarginHorizontalWhite)
                    {
                        break;
                    }
                }
            }
            var minVals = pixelsMin.OrderBy(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);
            var maxVals = pixelsMax.OrderByDescending(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);

            var listpixels = new List<int>();
            var listMinPixels = new List<int>();
            // For each dark row, the first brighter-than-0.5 pixel to the right gives a right edge
            // and the one to the left gives a left edge.
            foreach (var yEntry in minVals)
            {
                for (int i = verticalLine; i < image.Width; i++)
                {
                    var point = image[i, yEntry];
                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness > MarginHorizontalMin2)
                    {
                        listpixels.Add(i);
                        break;
                    }
                }
                for (int i = verticalLine - 1; i > 0; i--)
                {
                    var point = image[i, yEntry];
                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness > MarginHorizontalMin2)
                    {
                        listMinPixels.Add(i);
                        break;
                    }
                }
            }

            // Bright rows feed the same lists using the darker-than-0.5 crossing.
            foreach (var yEntry in maxVals)
            {
                for (int i = verticalLine; i < image.Width; i++)
                {
                    var point = image[i, yEntry];
                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness < MarginHorizontalMax2)
                    {
                        listpixels.Add(i);

                        break;
                    }
                }
                for (int i = verticalLine - 1; i > 0; i--)
                {
                    var point = image[i, yEntry];
                    var pixelBrightness = (float)Color.FromArgb(point.R, point.G, point.B).GetLuminance() / 255;

                    if (pixelBrightness < MarginHorizontalMax2)
                    {
                        listMinPixels.Add(i);

                        break;
                    }
                }
            }

            // With no edges found, the scan column is used for both sides.
            int maxPixel = !listpixels.Any() ? verticalLine : listpixels.FindMedian();
            int minPixel = !listMinPixels.Any() ? verticalLine : listMinPixels.FindMedian();

            return [minPixel, maxPixel];
        }

        /// <summary>
        /// Filters run on a clone, so the caller's image is never changed by them. When options is
        /// null or has no filters, the same instance is returned, so callers cannot assume they
        /// always receive a new image.
        /// </summary>
        internal static Image<Rgba32> ApplyImageFilter(Image<Rgba32> resizedImage, BarcodeReaderOptions options)
        {
            if (options is not null && options.ImageFilters is not null && options.ImageFilters.Count() > 0)
            {
                var orgMemDicom = resizedImage.Clone();
                var memBitmap = options.ImageFilters;

                var processedBmpImage = ReaderClient.Instance.ApplyFilters(orgMemDicom, memBitmap);
                options.ImageFilters = memBitmap;
                return processedBmpImage;
            }

            return resizedImage;
        }

        /// <summary>
        /// Copies the passed in Stream into a MemoryStream object
        /// </summary>
        /// <param name="stream">Stream</param>
        internal static MemoryStream ToMemoryStream(Stream stream)
        {
            var ms = new MemoryStream();
            stream.Position = 0;
            var buffer = new byte[BufferSize];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            ms.Position = 0;

            return ms;
        }

        /// <summary>
        /// Returns a recolored clone; the input is untouched. Pixels match only on exact R, G and
        /// B, ignoring alpha, and the replacement color's alpha is applied. The first pair takes
        /// priority when both source colors are equal.
        /// </summary>
        internal static Image<Rgba32> ApplyColorProcessing(Image<Rgba32> image, Color FromColor, Color ToColor, Color? ExtraFromColor, Color? ExtraToColor)
        {
            // These initial values are only read when hasSecondColor is true, and by then both
            // have been overwritten.
            Color fromColor2 = Color.Aquamarine;
            Color toColor2 = Color.Aquamarine;

            var hasSecondColor = ExtraFromColor is not null;

            if (hasSecondColor)
            {
                // Supplying ExtraFromColor without ExtraToColor throws ArgumentException, so the
                // extra pair must be given together.
                fromColor2 = ExtraFromColor ?? throw new ArgumentException("Extra color cannot be null.", "ExtraFromColor");
                toColor2 = ExtraToColor ?? throw new ArgumentException("ExtraToColor color cannot be null.", "ExtraFromColor");
            }


            var copy = image.Clone();

            // Every pixel is rewritten, including unmatched ones, which are copied through
            // unchanged with their original alpha.
            for (int w = 0; w < image.Width; w++)
            {
                for (int h = 0; h < image.Height; h++)
                {
                    var pixel = image[w, h];

                    if (pixel.R == FromColor.R && pixel.G == FromColor.G && pixel.B == FromColor.B)
                    {
                        copy[w, h] = new Rgba32(ToColor.R, ToColor.G, ToColor.B, ToColor.A);
                    }
                    else if (hasSecondColor)
                    {
                        if (pixel.R == fromColor2.R && pixel.G == fromColor2.G && pixel.B == fromColor2.B)
                        {
                            copy[w, h] = new Rgba32(toColor2.R, toColor2.G, toColor2.B, toColor2.A);
                        }
                        else
                        {
                            copy[w, h] = new Rgba32(pixel.R, pixel.G, pixel.B, pixel.A);
                        }
                    }
                    else
                    {
                        copy[w, h] = new Rgba32(pixel.R, pixel.G, pixel.B, pixel.A);
                    }
                }
            }

            return copy;
        }

        /// <summary>
        /// Clamps a requested crop to the image. Negative X or Y become 0, and a non-positive Width
        /// or Height means the full image dimension. For example, on a 100×80 image, area (90, 10,
        /// 0, 20) gives width 100, then 190 &gt; 100 trims it to 10, giving (90, 10, 10, 20).
        /// </summary>
        internal static Rectangle? AdjustImageCrop(Image<Rgba32> image, Rectangle area)
        {
            int maxWidth = image.Width;
            int maxHeight = image.Height;
            int x = area.X > 0 ? area.X : 0;
            int y = area.Y > 0 ? area.Y : 0;
            int width = area.Width > 0 ? area.Width : image.Width;
            int height = area.Height > 0 ? area.Height : image.Height;
            int calculatedWidth = x + width;
            int calculatedHeight = y + height;

            int finalWidth = width;
            int finalHeight = height;

            if (calculatedWidth > maxWidth)//[requested X + requested Width] overflows the Image Width
            {
                finalWidth = maxWidth - x;
            }

            if (calculatedHeight > maxHeight)//[requested Y + requested Height] overflows the Image Height
            {
                finalHeight = maxHeight - y;
            }

            // A start past the right or bottom edge makes the trimmed size zero or negative. For
            // example, X = 120 on a 100-wide image gives -20, which returns null instead of an
            // empty rectangle.
            if (finalWidth <= 0 || finalHeight <= 0 || finalWidth > maxWidth || finalHeight > maxHeight)
            {
                return null;
            }

            var newStart = x;//new crop
            var newTop = y;//new crop
            var newWidth = finalWidth;
            var newHeight = finalHeight;

            return new Rectangle(newStart, newTop, newWidth, newHeight, MeasurementUnits.Pixels);
        }

        /// <summary>
        /// Writes the image into the stream in the requested format and quality, converting through
        /// AnyBitmap. A null image leaves the stream untouched.
        /// </summary>
        internal static void ImportStream(Stream stream, Image<Rgba32>? bitmap, AnyBitmap.ImageFormat imageFormat = AnyBitmap.ImageFormat.Default, int quality = 100)
        {
            if (bitmap is not null)
            {
                ((AnyBitmap)bitmap).ExportStream(stream, imageFormat, quality);
            }
        }

        /// <summary>
        /// rawData is read as packed RGBA bytes, so it must hold at least width × height × 4 bytes.
        /// </summary>
        internal static Image<Rgba32> GetImageFromRawData(byte[] rawData, int width, int height)
        {
            return Image.LoadPixelData<Rgba32>(rawData, width, height);
        }

        /// <summary>
        /// Returns a new image with low-entropy borders trimmed by EntropyCrop; the source image is
        /// not modified.
        /// </summary>
        internal static Image<Rgba32> GetCopy(Image<Rgba32> bitmapImage)
        {
            return bitmapImage.Clone(x => x.EntropyCrop());
        }

        /// <summary>
        /// BoxPad grows the canvas by whiteMargin in each dimension without scaling the content,
        /// filling the new area with white. The content is centered by default, so each side gets
        /// about half the margin.
        /// </summary>
        internal static Image<Rgba32> AutoCropImage(Image<Rgba32> barcodeBitmap, int whiteMargin)
        {
            return barcodeBitmap.Clone(x =>
            {
                x.Resize(new ResizeOptions
                {
                    Mode = ResizeMode.BoxPad,
                    Size = new SixLabors.ImageSharp.Size { Width = barcodeBitmap.Width + whiteMargin, Height = barcodeBitmap.Height + whiteMargin },
                    PadColor = SixLabors.ImageSharp.Color.White,
                });
            });
        }

        /// <summary>
        /// Decodes every TIFF directory into its own RGBA image, in page order. The LibTiff raster
        /// is copied row by row into an ImageSharp image.
        /// </summary>
        internal static List<Image<Rgba32>> ConvertTiffToBitmaps(byte[] tiffStreamArray)
        {
            int Width;
            int Height;
            int[] raster;
            List<Image<Rgba32>> tiffBitmapList = new List<Image<Rgba32>>();
            try
            {
                // The library reads TIFF data from a MemoryStream over the byte array.
                MemoryStream stream = new MemoryStream(tiffStreamArray);
                using (Tiff image = Tiff.ClientOpen("in-memory", "r", stream, new TiffStream()))
                {
                    short Count = image.NumberOfDirectories();
                    for (short Page = 0; Page < Count; Page++)
                    {
                        image.SetDirectory(Page);
                        Width = image.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                        Height = image.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                        if (Width <= 0 || Height <= 0)
                        {
                            throw new Exception("Could not read the image.");
                        }

                        using (var newImg = new Image<Rgba32>(Width, Height))
                        {
                            // checked makes a pixel count beyond int range throw
                            // OverflowException, which the catch below rewraps.
                            raster = new int[checked(Height * Width)];

                            // Orientation.TOPLEFT makes raster row 0 the top row, so it maps
                            // directly onto ImageSharp row 0.
                            if (!image.ReadRGBAImageOriented(Width, Height, raster, Orientation.TOPLEFT))
                            {
                                throw new Exception("Could not read the image.");
                            }

                            newImg.ProcessPixelRows(newImgAccessor =>
                            {
                                for (var y = 0; y < newImgAccessor.Height; y++)
                                {
                                    var sourceRowIndex = y * newImg.Width;
                                    var targetRow = newImgAccessor.GetRowSpan(y);

                                    for (var x = 0; x < targetRow.Length; x++)
                                    {
                                        ref var pixel = ref targetRow[x];
                                        // Each packed int holds R in the lowest byte, then G, B
                                        // and A. For example, 0xFF0000FF decodes to r = 255, g =
                                        // 0, b = 0, a = 255.
                                        var col = raster[sourceRowIndex++];
                                        var r = (uint)(col & 0xFF);
                                        var g = (uint)((col >> 8) & 0xFF);
                                        var b = (uint)((col >> 16) & 0xFF);
                                        var a = (uint)((col >> 24) & 0xFF);

                                        pixel.R = (byte)r;
                                        pixel.G = (byte)g;
                                        pixel.B = (byte)b;
                                        pixel.A = (byte)a;
                                    }
                                }
                            });

                            // A clone is stored because newImg is disposed when the using block
                            // ends.
                            tiffBitmapList.Add(newImg.Clone());
                        }
                    }

                    return tiffBitmapList;
                }
            }
            catch (DllNotFoundException DllNotFoundEx)
            {
                throw new DllNotFoundException("LibTiff.Net.dll is missing or is broken;", DllNotFoundEx);
            }
            catch (Exception ex)
            {
                throw new Exception("The Tiff/Tif file does not contain any frames", ex);
            }
        }

        /// <summary>
        /// Sorts a copy and returns the element at index ceil((n − 1) / 2). For example, n = 5
        /// gives index 2, the middle, and n = 4 gives index 2, the upper of the two middle values.
        /// The margin methods only call it after checking the list is non-empty. T must be
        /// comparable for Sort to succeed.
        /// </summary>
        static T? FindMedian<T>(this IEnumerable<T> list)
        {
            var newNumber = Math.Ceiling((list.Count() - 1) / MedianDivisor);
            if (newNumber >= 0)
            {
                var sortedList = list.ToList();
                sortedList.Sort();
                return sortedList[(int)newNumber];
            }
            return default(T);
        }

        /// <summary>
        /// Always throws DrabeRelCodeFileException and never returns. The message depends on which
        /// of file and ex are supplied, and file with ex takes precedence.
        /// </summary>
        private static void ThrowException(object instance, Exception? ex = null, string? file = null)
        {

            if (!String.IsNullOrEmpty(file) && ex != null)
                throw new DrabeRelCodeFileException($"An exception was thrown while processing {file}: {ex.Message}");


            if (!String.IsNullOrEmpty(file))
                throw new DrabeRelCodeFileException($"Failed to load file ({file})");

            if (ex != null)
                throw new DrabeRelCodeFileException($"An exception of type {instance.GetType()} was thrown while trying to save to stream. Please contact support@vendor.example with any information you have about this exception. Message: {ex.Message}.");

            throw new DrabeRelCodeFileException($"An exception of type {instance.GetType()} was thrown while trying to save to stream. Please contact support@vendor.example with any information you have about this exception.");
        }

        /// <summary>
        /// For multi-frame images, each frame becomes an independent single-frame clone in frame
        /// order. A single-frame image is returned as the same instance rather than a copy, so
        /// disposing the list entry also disposes the caller's image.
        /// </summary>
        private static List<Image<Rgba32>> GetAnimatedImageFramesClone(Image<Rgba32> extractSingleFrame)
        {
            var Images = new List<Image<Rgba32>>();
            if (extractSingleFrame.Frames.Count > 1)
            {
                for (int i = 0; i < extractSingleFrame.Frames.Count; i++)
                {
                    Images.Add(extractSingleFrame.Frames.CloneFrame(i));
                }
            }
            else
                Images.Add(extractSingleFrame);
            return Images;
        }
    }
}
#pragma warning restore CA1416 // Validate platform compatibility

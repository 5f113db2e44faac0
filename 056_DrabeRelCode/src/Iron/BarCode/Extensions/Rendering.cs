/*
 * Converts several input kinds into lists of ImageSharp RGBA frames, and supplies the pixel-level
 * helpers used after loading: edge searches along a row or column, boundary rectangles, color
 * replacement, rectangle clamping, padding, cropping and export. Loading tries ImageSharp first
 * and falls back to LibTiff for TIFF data, and load failures become the library's own file or
 * unsupported-format exceptions. GetIndexes and GetHorizontalIndexes use the same scheme. Random
 * samples on one line are split into dark and light pixels, the strongest are walked outward until
 * the contrast flips, and GetMedian reduces those stop points to one edge. The class keeps no
 * shared state, and several helpers return copies so the source image is left unchanged.
 */
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using IronSoftware.Drawing;
using BitMiracle.LibTiff.Classic;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using DrabeRelCode.ReaderInternals;
using Color = IronSoftware.Drawing.Color;
using PointF = IronSoftware.Drawing.PointF;
using Rectangle = IronSoftware.Drawing.Rectangle;
using Size = SixLabors.ImageSharp.Size;

namespace Iron.BarCode.Extensions;

internal static class Rendering
{

    /// <summary>
    /// Turns a path, byte array, stream or AnyBitmap into a list of frames, one per page or
    /// animation frame. Any other input type, or a load that yields no frames, ends in
    /// DrabeRelCodeFileException.
    /// </summary>
    internal static List<Image<Rgba32>> LoadImage(object input)
    {
        var imagePointers = new List<Image<Rgba32>>();
        switch (input)
        {
            case string s:
                {
                    if (File.Exists(s))
                    {
                        string extension = Path.GetExtension(s);
                        // The extension test is case-sensitive, so ".TIF" or ".Tiff" takes the
                        // ImageSharp route below.
                        if (new string[2] { ".tif", ".tiff" }.Contains(extension))
                        {
                             try
                            {
                                imagePointers = LoadTiffImages(File.ReadAllBytes(s));
                            }
                            catch
                            {
                                // Any failure from the TIFF loader, including its wrapped
                                // exceptions, is reported as an unsupported format.
                                throw new DrabeRelCodeUnsupportedException("DrabeRelcode doesn't support this image format.");
                            }
                        }
                        else
                        {
                            try
                            {
                                imagePointers = LoadMultipleFrameImage(Image.Load<Rgba32>(s));
                            }
                            catch (Exception ex)
                            {
                                ThrowError(input, ex, Path.GetFullPath(s));
                            }
                        }
                    }
                    else
                    {
                        // A missing file is reported with its absolute path; ThrowError always
                        // throws, so the break below is reached only on success.
                        ThrowError(input, null, Path.GetFullPath(s));
                    }

                    break;
                }
            case byte[] buffer:
                try
                {
                    // Raw bytes are tried with ImageSharp first; only NotSupportedException, which
                    // ImageSharp raises for a format it cannot detect, triggers the TIFF retry,
                    // and any other error is reported through ThrowError.
                    imagePointers = LoadMultipleFrameImage(Image.Load<Rgba32>(buffer));
                }
                catch (NotSupportedException)
                {
                        try
                        {
                            imagePointers = LoadTiffImages(buffer);
                        }
                        catch
                        {
                            throw new DrabeRelCodeUnsupportedException("DrabeRelcode doesn't support this image format.");
                        }
                }
                catch (Exception ex)
                {
                    ThrowError(input, ex);
                }

                break;
            case Stream stream:
                try
                {
                    // Rewinding matters because the caller may already have read the stream; a
                    // non-seekable stream throws here and is reported through the general catch.
                    stream.Position = 0L;
                    imagePointers = LoadMultipleFrameImage(Image.Load<Rgba32>(stream));
                }
                catch (NotSupportedException)
                {
                    try
                    {
                        // StreamToArray seeks back to the start itself, so the TIFF retry sees the
                        // whole stream no matter how far ImageSharp read.
                        imagePointers = LoadTiffImages(StreamToArray(stream));
                    }
                    catch
                    {
                        throw new DrabeRelCodeUnsupportedException("DrabeRelcode doesn't support this image format.");
                    }
                }
                catch (Exception ex)
                {
                    ThrowError(input, ex);
                }

                break;
            case AnyBitmap anyBitmap:
                try
                {
                    // Each AnyBitmap frame is converted to an ImageSharp image, one list entry per
                    // frame.
                    imagePointers = anyBitmap.GetAllFrames.Select(frame => (Image<Rgba32>)frame)
                        .ToList();
                }
                catch (Exception e)
                {
                    try
                    {
                        imagePointers = LoadTiffImages(anyBitmap.GetBytes());
                    }
                    catch
                    {
                        // If the TIFF retry also fails, the first conversion error is reported,
                        // not the TIFF one.
                        ThrowError(input, e);
                    }
                }

                break;
        }

        // Input types with no matching case, and loaders that return no frames, such as a TIFF
        // with zero directories, end here as an invalid-input error.
        if (imagePointers == null || imagePointers.Count == 0)
        {
            ThrowError(input);
        }

        return imagePointers;
    }

    /// <summary>
    /// Reads the whole stream from its start into a new array, copying in 16 KB chunks; the stream
    /// must be seekable.
    /// </summary>
    internal static byte[] StreamToArray(Stream stream)
    {
        var buffer = new byte[16384];
        stream.Seek(0L, SeekOrigin.Begin);
        using (var memoryStream = new MemoryStream())
        {
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, count);
            }

            return memoryStream.ToArray();
        }
    }

    /// <summary>
    /// Takes the extreme contour coordinates, clamps them to the image and truncates them to ints,
    /// so points outside the image are pulled to its edges. For example, X values from -3 to 40 on
    /// a 30-pixel-wide image give left 0, right 29 and width 29. Width and height are at least 1,
    /// and an empty contour makes Min throw InvalidOperationException.
    /// </summary>
    internal static Rectangle GetBoundaries(Internal.Contour contour, Image<Rgba32> image)
    {
        var left = (int)Math.Max(0.0, contour.Points.Min((PointF p) => p.X));
        var top = (int)Math.Max(0.0, contour.Points.Min((PointF p) => p.Y));
        var right = (int)Math.Min(image.Width - 1, contour.Points.Max((PointF p) => p.X));
        var bottom = (int)Math.Min(image.Height - 1, contour.Points.Max((PointF p) => p.Y));
        return new Rectangle
        {
            X = left,
            Y = top,
            Width = Math.Max(1, right - left),
            Height = Math.Max(1, bottom - top)
        };
    }

    /// <summary>
    /// Estimates where the pattern on row y ends below and above that row, returning [lower, upper]
    /// as row indices.
    /// </summary>
    internal static int[] GetIndexes(Image<Rgba32> bmp, int y, int x1, int x2)
    {
        var random = new Random();
        var darkSamples = new Dictionary<int, float>();
        var lightSamples = new Dictionary<int, float>();
        // Runs at most x2-x1 iterations, each reading one random column between x1 and min(x2,
        // width). Dark (<0.15) and light (>0.8) samples are keyed by column, so repeated picks
        // overwrite rather than add. Mid-gray pixels are ignored.
        for (var i = x1; i < x2 && i < bmp.Width; i++)
        {
            var row = y;
            var column = random.Next(x1, Math.Min(x2, bmp.Width));
            var rgba = bmp[column, row];
            var luminance = (float)Color.FromArgb(rgba.R, rgba.G, rgba.B).GetLuminance() / 255f;
            if (luminance < 0.15f)
            {
                darkSamples[column] = luminance;
                // Sampling stops early once one group has more than 7 entries and the other more
                // than 8, which is enough for the 9 taken below.
                if (darkSamples.Count() > 7 && lightSamples.Count() > 8)
                {
                    break;
                }
            }

            if (luminance > 0.8f)
            {
                lightSamples[column] = luminance;
                if (lightSamples.Count() > 7 && darkSamples.Count() > 8)
                {
                    break;
                }
            }
        }

        // Keeps up to 9 darkest and 9 lightest columns; the Guid ordering breaks ties in luminance
        // at random.
        var darkColumns = from g in darkSamples.OrderBy((KeyValuePair<int, float> k) => k.Value).ThenBy((KeyValuePair<int, float> x) => Guid.NewGuid())
            .Take(9)
        select g.Key;
        var lightColumns = from g in lightSamples.OrderByDescending((KeyValuePair<int, float> k) => k.Value).ThenBy((KeyValuePair<int, float> x) => Guid.NewGuid())
            .Take(9)
        select g.Key;
        var below = new List<int>();
        var above = new List<int>();
        foreach (var column in darkColumns)
        {
            // From each dark column, the scan goes down from y to the first light pixel and up
            // from y-1 to the first light pixel. Row 0 is never checked on the way up, and a
            // column with no hit adds nothing.
            for (var j = y; j < bmp.Height; j++)
            {
                var pixel = bmp[column, j];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f > 0.8f)
                {
                    below.Add(j);
                    break;
                }
            }

            for (var j = y - 1; j > 0; j--)
            {
                var pixel = bmp[column, j];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f > 0.8f)
                {
                    above.Add(j);
                    break;
                }
            }
        }

        // Light columns are scanned the same way but stop at the first dark pixel, so both kinds
        // of contrast change feed the same lists.
        foreach (var column in lightColumns)
        {
            for (var k = y; k < bmp.Height; k++)
            {
                var pixel = bmp[column, k];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f < 0.15f)
                {
                    below.Add(k);
                    break;
                }
            }

            for (var l = y - 1; l > 0; l--)
            {
                var pixel = bmp[column, l];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f < 0.15f)
                {
                    above.Add(l);
                    break;
                }
            }
        }

        // The median of the stop rows resists outliers from noise. If no scan found a transition,
        // y itself is returned for that side.
        var lower = (below.Count() != 0) ? below.GetMedian() : y;
        var upper = (above.Count() != 0) ? above.GetMedian() : y;
        return new int[2] { lower, upper };
    }

    /// <summary>
    /// Same scheme as GetIndexes turned sideways. It samples random rows in column x between y1 and
    /// y2 and returns [right, left] column estimates, falling back to x. Unlike GetIndexes, y2 is
    /// not clamped to the image height, so the caller must keep it in range.
    /// </summary>
    internal static int[] GetHorizontalIndexes(Image<Rgba32> bmp, int x, int y1, int y2)
    {
        var random = new Random();
        var darkSamples = new Dictionary<int, float>();
        var lightSamples = new Dictionary<int, float>();
        for (var i = y1; i < y2; i++)
        {
            var column = x;
            var row = random.Next(y1, y2);
            var rgba = bmp[column, row];
            var luminance = (float)Color.FromArgb(rgba.R, rgba.G, rgba.B).GetLuminance() / 255f;
            if (luminance < 0.15f)
            {
                darkSamples[row] = luminance;
                if (darkSamples.Count() > 7 && lightSamples.Count() > 8)
                {
                    break;
                }
            }

            if (luminance > 0.8f)
            {
                lightSamples[row] = luminance;
                if (lightSamples.Count() > 7 && darkSamples.Count() > 8)
                {
                    break;
                }
            }
        }

        var darkRows = from g in darkSamples.OrderBy((KeyValuePair<int, float> k) => k.Value).ThenBy((KeyValuePair<int, float> k) => Guid.NewGuid())
            .Take(9)
        select g.Key;
        var lightRows = from g in lightSamples.OrderByDescending((KeyValuePair<int, float> k) => k.Value).ThenBy((KeyValuePair<int, float> k) => Guid.NewGuid())
            .Take(9)
        select g.Key;
        var right = new List<int>();
        var left = new List<int>();
        foreach (var row in darkRows)
        {
            for (var column = x; column < bmp.Width; column++)
            {
                var pixel = bmp[column, row];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f > 0.8f)
                {
                    right.Add(column);
                    break;
                }
            }

            // The leftward scan starts at x-1 and stops before column 0, mirroring the upward scan
            // in GetIndexes.
            for (var column = x - 1; column > 0; column--)
            {
                var pixel = bmp[column, row];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f > 0.8f)
                {
                    left.Add(column);
                    break;
                }
            }
        }

        foreach (var row in lightRows)
        {
            for (var column = x; column < bmp.Width; column++)
            {
                var pixel = bmp[column, row];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f < 0.15f)
                {
                    right.Add(column);
                    break;
                }
            }

            for (var column = x - 1; column > 0; column--)
            {
                var pixel = bmp[column, row];
                if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 255f < 0.15f)
                {
                    left.Add(column);
                    break;
                }
            }
        }

        var first = (right.Count() != 0) ? right.GetMedian() : x;
        var second = (left.Count() != 0) ? left.GetMedian() : x;
        return new int[2] { first, second };
    }

    /// <summary>
    /// Returns the original instance when no filters are set, otherwise a filtered clone. Callers
    /// therefore cannot rely on getting a distinct image back.
    /// </summary>
    internal static Image<Rgba32> ApplyFilters(Image<Rgba32> image, BarcodeReaderOptions options)
    {
        if (options != null && options.ImageFilters != null && options.ImageFilters.Count() > 0)
        {
            var filtered = image.Clone();
            var filters = options.ImageFilters;
            // Filtering runs on the clone, so the caller's image is left unfiltered.
            filtered = ReaderClient.Instance.ApplyFilters(filtered, filters);
            options.ImageFilters = filters;
            return filtered;
        }

        return image;
    }

    /// <summary>
    /// Copies the whole source stream into a new MemoryStream owned by the caller, rewound to 0 so
    /// it can be read at once. The source must be seekable.
    /// </summary>
    internal static MemoryStream ToMemoryStream(Stream stream)
    {
        var memoryStream = new MemoryStream();
        stream.Position = 0L;
        var buffer = new byte[16384];
        int count;
        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            memoryStream.Write(buffer, 0, count);
        }

        memoryStream.Position = 0L;
        return memoryStream;
    }

    /// <summary>
    /// Builds a copy in which pixels matching oldColor, and optionally secondOldColor, take the new
    /// color's RGBA values. Matching compares R, G and B only, so alpha is ignored when matching
    /// but taken from the replacement color. When a pixel matches both old colors, the first
    /// replacement wins.
    /// </summary>
    internal static Image<Rgba32> ReplaceColor(Image<Rgba32> image, Color oldColor, Color newColor, Color secondOldColor, Color secondNewColor)
    {
        var secondOld = Color.Aquamarine;
        var secondNew = Color.Aquamarine;
        // The second pair is used only when secondOldColor is non-null; a missing secondNewColor
        // then raises ArgumentException.
        var replaceSecond = secondOldColor != null;
        if (replaceSecond)
        {
            secondOld = secondOldColor ?? throw new ArgumentException("The second color to replace is missing.", "colors");
            secondNew = secondNewColor ?? throw new ArgumentException("The second replacement color is missing.", "colors");
        }

        var result = image.Clone();
        for (var x = 0; x < image.Width; x++)
        {
            for (var y = 0; y < image.Height; y++)
            {
                var pixel = image[x, y];
                if (pixel.R == oldColor.R && pixel.G == oldColor.G && pixel.B == oldColor.B)
                {
                    result[x, y] = new Rgba32(newColor.R, newColor.G, newColor.B, newColor.A);
                }
                else if (replaceSecond && pixel.R == secondOld.R && pixel.G == secondOld.G && pixel.B == secondOld.B)
                {
                    result[x, y] = new Rgba32(secondNew.R, secondNew.G, secondNew.B, secondNew.A);
                }
                else
                {
                    // Unmatched pixels keep their original RGBA, alpha included.
                    result[x, y] = new Rgba32(pixel.R, pixel.G, pixel.B, pixel.A);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Non-positive width or height means the full image size, and negative X or Y is treated as 0.
    /// For example, on a 100x50 image, (80, 10, 40, 0) becomes width 40 and height 50, then is
    /// clamped to (80, 10, 20, 40). Null is returned when nothing of the rectangle lies inside the
    /// image.
    /// </summary>
    internal static Rectangle ClampRectangle(Image<Rgba32> image, Rectangle rectangle)
    {
        var imageWidth = image.Width;
        var imageHeight = image.Height;
        var x = rectangle.X > 0 ? rectangle.X : 0;
        var y = rectangle.Y > 0 ? rectangle.Y : 0;
        var width = rectangle.Width > 0 ? rectangle.Width : image.Width;
        var height = rectangle.Height > 0 ? rectangle.Height : image.Height;
        var right = x + width;
        var bottom = y + height;
        var clampedWidth = width;
        var clampedHeight = height;
        if (right > imageWidth)
        {
            clampedWidth = imageWidth - x;
        }

        if (bottom > imageHeight)
        {
            clampedHeight = imageHeight - y;
        }

        if (clampedWidth <= 0 || clampedHeight <= 0 || clampedWidth > imageWidth || clampedHeight > imageHeight)
        {
            return null;
        }

        return new Rectangle(x, y, clampedWidth, clampedHeight, MeasurementUnits.Pixels);
    }

    /// <summary>
    /// Sorts a copy and picks the element at ceil((n-1)/2), so an even count yields the upper
    /// middle value. For example, {7, 2, 9, 4} sorts to {2, 4, 7, 9}, the index is ceil(1.5) = 2,
    /// and the result is 7. Callers check Count first.
    /// </summary>
    private static T GetMedian<T>(this IEnumerable<T> source)
    {
        var index = (int)Math.Ceiling((source.Count() - 1) / 2.0);
        if (index >= 0)
        {
            return source.ToList().OrderBy((T x) => x).ToList()[index];
        }

        return default(T);
    }

    /// <summary>
    /// Always throws DrabeRelCodeFileException. The message names the path when one is given, else
    /// the input's runtime type, and appends the inner exception's message when present.
    /// </summary>
    private static void ThrowError(object input, Exception ex = null, string path = null)
    {
        if (!string.IsNullOrEmpty(path) && ex != null)
        {
            throw new DrabeRelCodeFileException($"Cannot load image from file: {path}. Exception: {ex.Message}");
        }

        if (!string.IsNullOrEmpty(path))
        {
            throw new DrabeRelCodeFileException($"Cannot load image from file: {path}");
        }

        if (ex != null)
        {
            throw new DrabeRelCodeFileException($"Invalid Input Type: {input.GetType()}. Exception: {ex.Message}");
        }

        throw new DrabeRelCodeFileException($"Invalid Input Type: {input.GetType()}");
    }

    /// <summary>
    /// A null image writes nothing. Otherwise the image is converted to AnyBitmap and written to
    /// the stream in the requested format and DPI.
    /// </summary>
    internal static void ExportImage(Stream stream, Image<Rgba32> image,
        AnyBitmap.ImageFormat format = AnyBitmap.ImageFormat.Default, int DPI = 100)
    {
        if (image != null)
        {
            ((AnyBitmap)image).ExportStream(stream, format, DPI);
        }
    }

    /// <summary>
    /// x and y are the width and height, and rgbData is read as Rgba32, which is four bytes per
    /// pixel in R, G, B, A order, row after row.
    /// </summary>
    internal static Image<Rgba32> LoadPixel(byte[] rgbData, int x, int y)
    {
        return Image.LoadPixelData<Rgba32>(rgbData, x, y);
    }

    /// <summary>
    /// Returns an entropy-cropped copy, with low-detail borders trimmed by ImageSharp's
    /// EntropyCrop; the source image is unchanged.
    /// </summary>
    internal static Image<Rgba32> Clone(Image<Rgba32> image)
    {
        return image.Clone(delegate(IImageProcessingContext x)
        {
            x.EntropyCrop();
        });
    }

    /// <summary>
    /// BoxPad keeps the pixels at their size and centers them on a larger white canvas. A 200x100
    /// image with nonQuietWidth 20 becomes 220x120, with 10 white pixels on every side.
    /// </summary>
    internal static Image<Rgba32> ResizeImage(Image<Rgba32> image, int nonQuietWidth)
    {
        return image.Clone(delegate(IImageProcessingContext x)
        {
            x.Resize(new ResizeOptions
            {
                Mode = ResizeMode.BoxPad,
                Size = new Size(image.Width + nonQuietWidth, image.Height + nonQuietWidth),
                PadColor = SixLabors.ImageSharp.Color.White
            });
        });
    }

    /// <summary>
    /// Decodes every directory (page) of an in-memory TIFF with LibTiff into its own RGBA image.
    /// Apart from DllNotFoundException, every error leaves this method wrapped in a generic
    /// Exception, which LoadImage relies on to map TIFF failures to an unsupported format.
    /// </summary>
    internal static List<Image<Rgba32>> LoadTiffImages(byte[] buffer)
    {
        try
        {
            var frames = new List<Image<Rgba32>>();
            var stream = new MemoryStream(buffer);
            using (var tiff = Tiff.ClientOpen("in-memory", "r", stream, new TiffStream()))
            {
                var count = tiff.NumberOfDirectories();
                // NumberOfDirectories returns a short, so the counter is a short as well.
                for ((short directoryNumber, short directoryCount) = (0, count); directoryNumber < directoryCount; directoryNumber++)
                {
                    tiff.SetDirectory(directoryNumber);
                    var width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                    var height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                    if (width <= 0 || height <= 0)
                    {
                        throw new Exception("Hptiff: Invalid image dimensions");
                    }

                    // checked turns an oversized width * height into OverflowException instead of
                    // a wrapped-around array length.
                    var raster = new int[checked(width * height)];
                    // TOPLEFT orientation makes raster rows run top-down, so raster row i maps
                    // straight to image row i.
                    if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                    {
                        throw new Exception("Hptiff: Cannot read image as bitmap");
                    }

                    using (var frame = new Image<Rgba32>(width, height))
                    {
                        frame.ProcessPixelRows(delegate(PixelAccessor<Rgba32> x)
                        {
                            for (var i = 0; i < x.Height; i++)
                            {
                                // Each image row starts at i * width in the flat raster.
                                var offset = i * frame.Width;
                                var rowSpan = x.GetRowSpan(i);
                                for (var j = 0; j < rowSpan.Length; j++)
                                {
                                    ref var pixel = ref rowSpan[j];
                                    var value = raster[offset++];
                                    // LibTiff packs each pixel with red in the lowest byte, then
                                    // green, blue and alpha in the highest.
                                    pixel.R = (byte)(value & 0xFF);
                                    pixel.G = (byte)((value >> 8) & 0xFF);
                                    pixel.B = (byte)((value >> 16) & 0xFF);
                                    pixel.A = (byte)((value >> 24) & 0xFF);
                                }
                            }
                        });
                        // A clone is stored because the using block disposes frame.
                        frames.Add(frame.Clone());
                    }
                }
            }

            return frames;
        }
        catch (DllNotFoundException inner)
        {
            throw new DllNotFoundException("GdiPlusHelper.dll or libgdiplus is not found.", inner);
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while loading the image.", ex);
        }
    }

    /// <summary>
    /// A multi-frame image, such as an animated GIF, is split into one independent image per frame.
    /// A single-frame image is returned as the same instance, not a copy.
    /// </summary>
    private static List<Image<Rgba32>> LoadMultipleFrameImage(Image<Rgba32> image)
    {
        var list = new List<Image<Rgba32>>();
        if (image.Frames.Count > 1)
        {
            for (var i = 0; i < image.Frames.Count; i++)
            {
                list.Add(image.Frames.CloneFrame(i));
            }
        }
        else
        {
            list.Add(image);
        }

        return list;
    }
}

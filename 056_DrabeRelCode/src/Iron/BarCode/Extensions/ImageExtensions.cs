/*
 * Turns barcode input (a file path, byte array, stream or AnyBitmap) into a list of single-frame
 * ImageSharp Rgba32 images, and provides pixel helpers used around decoding.
 * ToManyImageSharpImages picks a branch by the input's runtime type and tries ImageSharp first.
 * For TIFF it falls back to LibTiff through LoadTiff, splits multi-frame results with
 * ConvertToList, and reports failures through ThrowImageLoadException. FindVerticalEdges and
 * FindHorizontalEdges sample dark and light pixels and use MostCommonElement to pick a middle edge
 * position. The remaining helpers clip rectangles, pad, crop, swap colors, copy streams and run
 * reader filters. The class holds no state; only ApplyFilters writes back into its argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using DrabeRelCode.ReaderInternals;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using Color = IronSoftware.Drawing.Color;
using Rectangle = IronSoftware.Drawing.Rectangle;
#nullable enable
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Extension and helper methods over ImageSharp images and raw inputs, kept internal to the
    /// library.
    /// </summary>
    internal static class ImageExtensions
    {
        #region Public API

        /// <summary>
        /// Converts an input object to a collection of independent ImageSharp multi-frames.
        /// Throws an  <see cref="DrabeRelCodeFileException"/> with detailed message in case of unsupported type or error.
        /// </summary>
        /// <param name="imageInput">
        ///  Input <see langword="object"/> representing a filepath string, byte array, bitmap stream
        /// or a IronSoftware.Drawing.AnyBitmap.
        /// </param>
        /// <returns>
        /// A <see cref="List{T}"/> of <see cref="Image"/> if no error occurs.
        /// </returns>
        /// <exception cref="DrabeRelCodeFileException">
        /// Could not read the input object successfully or the input is of unsupported type.
        /// </exception>
        internal static List<Image<Rgba32>> ToManyImageSharpImages(this object imageInput)
        {
            // Starts empty, so an input of any type the switch does not match reaches the
            // empty-result check below and gets the generic load error.
            var result = new List<Image<Rgba32>>();
            switch (imageInput)
            {
                // A string is treated only as a file path; a missing file or a path without access
                // goes straight to the "does not appear to exist" error with the full path.
                case string inputString:
                    if (File.Exists(inputString))
                    {
                        string extension = Path.GetExtension(inputString);
                        // The extension match is exact and case-sensitive, so "scan.TIF" takes the
                        // ImageSharp branch instead of LibTiff.
                        if (extension == ".tif" || extension == ".tiff")
                        {
                            try
                            {
                                result = LoadTiff(File.ReadAllBytes(inputString));
                            }
                            catch
                            {
                                // Any TIFF failure, including a missing LibTiff assembly, is
                                // reported with this one generic message; the inner cause is not
                                // attached.
                                throw new DrabeRelCodeUnsupportedException("Unsupported Input Image Type");
                            }
                        }
                        else
                        {
                            try
                            {
                                result = ConvertToList(Image.Load<Rgba32>(inputString));
                            }
                            catch (Exception ex)
                            {
                                // ThrowImageLoadException always throws, so control never reaches
                                // the break with a half-filled result.
                                imageInput.ThrowImageLoadException(ex, Path.GetFullPath(inputString));
                            }
                        }
                    }
                    else
                    {
                        imageInput.ThrowImageLoadException(null, Path.GetFullPath(inputString));
                    }

                    break;
                case byte[] inputByteArray:
                    try
                    {
                        // If ImageSharp reports the format as unsupported, the same bytes are
                        // retried as TIFF; any other exception becomes a DrabeRelCodeFileException
                        // that names the input type.
                        result = ConvertToList(Image.Load<Rgba32>(new ReadOnlySpan<byte>(inputByteArray)));
                    }
                    catch (NotSupportedException)
                    {
                        try
                        {
                            result = LoadTiff(inputByteArray);
                        }
                        catch
                        {
                            throw new DrabeRelCodeUnsupportedException("Unsupported Input Image Type");
                        }
                    }
                    catch (Exception ex)
                    {
                        imageInput.ThrowImageLoadException(ex);
                    }

                    break;
                case Stream inputStream:
                    try
                    {
                        // Rewinds first so a stream the caller has already read from still loads
                        // from the start; this needs a seekable stream, and a non-seekable one
                        // ends in the general catch.
                        inputStream.Position = 0;
                        result = ConvertToList(Image.Load<Rgba32>(inputStream));
                    }
                    catch (NotSupportedException)
                    {
                        try
                        {
                            // The failed ImageSharp attempt has moved the stream position;
                            // StreamToByte seeks back to 0 before copying, so LibTiff gets the
                            // whole content.
                            result = LoadTiff(inputStream.StreamToByte());
                        }
                        catch
                        {
                            throw new DrabeRelCodeUnsupportedException("Unsupported Input Image Type");
                        }
                    }
                    catch (Exception ex)
                    {
                        imageInput.ThrowImageLoadException(ex);
                    }

                    break;
                case AnyBitmap inputBitmap:
                    try
                    {
                        // The bitmap is encoded to bytes once for ImageSharp and again for the
                        // TIFF fallback, because GetBytes is called in each branch.
                        result = ConvertToList(Image.Load<Rgba32>(new ReadOnlySpan<byte>(inputBitmap.GetBytes())));
                    }
                    catch (NotSupportedException)
                    {
                        try
                        {
                            result = LoadTiff(inputBitmap.GetBytes());
                        }
                        catch
                        {
                            throw new DrabeRelCodeUnsupportedException("Unsupported Input Image Type");
                        }
                    }
                    catch (Exception ex)
                    {
                        imageInput.ThrowImageLoadException(ex);
                    }

                    break;
            }

            // Guards the fall-through cases (an unmatched input type, or a TIFF with no
            // directories) so callers never get an empty list.
            if (result == null || result.Count == 0)
            {
                imageInput.ThrowImageLoadException();
            }

            return result;
        }

        /// <summary>
        /// Rewinds, then copies the whole stream through a 16 KiB buffer into a new array; the
        /// source stream is left at its end and is not disposed.
        /// </summary>
        internal static byte[] StreamToByte(this Stream stream)
        {
            var buffer = new byte[16 * 1024];
            stream.Seek(0, SeekOrigin.Begin);
            using (var ms = new MemoryStream())
            {
                int readBytes;
                while ((readBytes = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, readBytes);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the axis-aligned box around a result's boundary points, clipped to the image. The
        /// "width" and "height" locals first hold the right and bottom coordinates; the size is
        /// then their distance from the left and top, at least 1. Example: X values 10 and 50 on a
        /// 40-pixel-wide image give x = 10, right = min(39, 50) = 39, Width = 29.
        /// </summary>
        internal static Rectangle GetBarcodeBounds(BarcodeResult result, Image<Rgba32> image)
        {
            int xPoint = (int)Math.Max(0, result.BoundaryPoints.Min(p => p.X));
            int yPoint = (int)Math.Max(0, result.BoundaryPoints.Min(p => p.Y));
            int width = (int)Math.Min(image.Width - 1, result.BoundaryPoints.Max(p => p.X));
            int height = (int)Math.Min(image.Height - 1, result.BoundaryPoints.Max(p => p.Y));
            return new IronSoftware.Drawing.Rectangle
            {
                X = xPoint,
                Y = yPoint,
                Width = Math.Max(1, width - xPoint),
                Height = Math.Max(1, height - yPoint)
            };
        }

        /// <summary>
        /// Samples random pixels of a row and scans up and down from it in the darkest and lightest columns
        /// to find where the contrast changes.
        /// </summary>
        /// <param name="image">Input image.</param>
        /// <param name="row">Row to start from.</param>
        /// <param name="startX">First column to sample.</param>
        /// <param name="endX">Column to sample up to (exclusive).</param>
        /// <returns>The median upper edge and the median lower edge.</returns>
        internal static int[] FindVerticalEdges(Image<Rgba32> image, int row, int startX, int endX)
        {
            // Sampling is random, so repeated calls on the same image can return different edges.
            var random = new Random();
            var darkSamples = new Dictionary<int, float>();
            var lightSamples = new Dictionary<int, float>();
            // Runs at most endX - startX draws. Each draw picks a random column, so repeats only
            // overwrite the same dictionary key and the sample counts can stay below the draw
            // count.
            for (int i = startX; i < endX && i < image.Width; i++)
            {
                int x = random.Next(startX, Math.Min(endX, image.Width));
                Rgba32 pixel = image[x, row];
                // Luminance is divided by 100 before it is compared. Pixels below 0.3 count as
                // dark and above 0.7 as light; those in between are ignored.
                float luminance = (float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f;
                if (luminance < 0.3)
                {
                    darkSamples[x] = luminance;
                    // Stops early once one class has more than 200 distinct columns and the other
                    // more than 100, which caps the work on wide rows.
                    if (darkSamples.Count > 200 && lightSamples.Count > 100)
                    {
                        break;
                    }
                }

                if (luminance > 0.7)
                {
                    lightSamples[x] = luminance;
                    if (lightSamples.Count > 200 && darkSamples.Count > 100)
                    {
                        break;
                    }
                }
            }

            // Keeps the 30 darkest columns, and below the 30 lightest. Ties on luminance are
            // broken by a fresh random Guid, so equal samples are chosen at random and not by
            // column order.
            var darkColumns = darkSamples.OrderBy(p => p.Value).ThenBy(p => Guid.NewGuid()).Take(30).Select(p => p.Key);
            var lightColumns = lightSamples.OrderByDescending(p => p.Value).ThenBy(p => Guid.NewGuid()).Take(30).Select(p => p.Key);
            var lowerEdges = new List<int>();
            var upperEdges = new List<int>();
            foreach (int x in darkColumns)
            {
                // For a dark column, the edge is the first pixel at or below the start row that
                // turns lighter than 0.4. A column that never changes adds nothing.
                for (int y = row; y < image.Height; y++)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f > 0.4)
                    {
                        lowerEdges.Add(y);
                        break;
                    }
                }

                // The upward scan starts one row above the start row and stops at row 1, so row 0
                // is never tested and cannot become an upper edge.
                for (int y = row - 1; y > 0; y--)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f > 0.4)
                    {
                        upperEdges.Add(y);
                        break;
                    }
                }
            }

            foreach (int x in lightColumns)
            {
                for (int y = row; y < image.Height; y++)
                {
                    Rgba32 pixel = image[x, y];
                    // Light columns use the mirror rule: the edge is the first pixel darker than
                    // 0.6. Both column kinds feed the same edge lists.
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f < 0.6)
                    {
                        lowerEdges.Add(y);
                        break;
                    }
                }

                for (int y = row - 1; y > 0; y--)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f < 0.6)
                    {
                        upperEdges.Add(y);
                        break;
                    }
                }
            }

            // With no edge found in a direction, the start row itself is returned. Otherwise the
            // sorted middle value is returned, so a few stray scans do not move the result.
            int lowerEdge = lowerEdges.Count == 0 ? row : lowerEdges.MostCommonElement();
            int upperEdge = upperEdges.Count == 0 ? row : upperEdges.MostCommonElement();
            return new[] { upperEdge, lowerEdge };
        }

        /// <summary>
        /// Samples random pixels of a column and scans left and right from it in the darkest and lightest rows
        /// to find where the contrast changes.
        /// </summary>
        /// <param name="image">Input image.</param>
        /// <param name="column">Column to start from.</param>
        /// <param name="startY">First row to sample.</param>
        /// <param name="endY">Row to sample up to (exclusive).</param>
        /// <returns>The median left edge and the median right edge.</returns>
        internal static int[] FindHorizontalEdges(Image<Rgba32> image, int column, int startY, int endY)
        {
            // Same random sampling as FindVerticalEdges with rows and columns swapped. Rows are
            // drawn from [startY, endY) without clamping to the image height, so callers must keep
            // that range inside the image.
            var random = new Random();
            var darkSamples = new Dictionary<int, float>();
            var lightSamples = new Dictionary<int, float>();
            for (int i = startY; i < endY; i++)
            {
                int y = random.Next(startY, endY);
                Rgba32 pixel = image[column, y];
                float luminance = (float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f;
                if (luminance < 0.3)
                {
                    darkSamples[y] = luminance;
                    if (darkSamples.Count > 200 && lightSamples.Count > 100)
                    {
                        break;
                    }
                }

                if (luminance > 0.7)
                {
                    lightSamples[y] = luminance;
                    if (lightSamples.Count > 200 && darkSamples.Count > 100)
                    {
                        break;
                    }
                }
            }

            var darkRows = darkSamples.OrderBy(p => p.Value).ThenBy(p => Guid.NewGuid()).Take(30).Select(p => p.Key);
            var lightRows = lightSamples.OrderByDescending(p => p.Value).ThenBy(p => Guid.NewGuid()).Take(30).Select(p => p.Key);
            var rightEdges = new List<int>();
            var leftEdges = new List<int>();
            foreach (int y in darkRows)
            {
                // Dark rows end at the first pixel right of the start column that is lighter than
                // 0.4. The leftward scan below starts one column left of it and never tests column
                // 0.
                for (int x = column; x < image.Width; x++)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f > 0.4)
                    {
                        rightEdges.Add(x);
                        break;
                    }
                }

                for (int x = column - 1; x > 0; x--)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f > 0.4)
                    {
                        leftEdges.Add(x);
                        break;
                    }
                }
            }

            foreach (int y in lightRows)
            {
                for (int x = column; x < image.Width; x++)
                {
                    Rgba32 pixel = image[x, y];
                    // Light rows end at the first pixel darker than 0.6, in both directions.
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f < 0.6)
                    {
                        rightEdges.Add(x);
                        break;
                    }
                }

                for (int x = column - 1; x > 0; x--)
                {
                    Rgba32 pixel = image[x, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / 100f < 0.6)
                    {
                        leftEdges.Add(x);
                        break;
                    }
                }
            }

            // A direction with no edge falls back to the start column; the array is returned as
            // left then right.
            int rightEdge = rightEdges.Count == 0 ? column : rightEdges.MostCommonElement();
            int leftEdge = leftEdges.Count == 0 ? column : leftEdges.MostCommonElement();
            return new[] { leftEdge, rightEdge };
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Applies filters to an existing image.
        /// </summary>
        /// <param name="bitmap">
        ///  Input bitmap.
        /// </param>
        /// <param name="barCodeImageOptions">
        /// Reader options whose image filters are applied to a copy of the image.
        /// </param>
        /// <returns>
        /// An <see cref="Image"/>.
        /// </returns>
        internal static Image<Rgba32> ApplyFilters(this Image<Rgba32> bitmap, BarcodeReaderOptions barCodeImageOptions)
        {
            // With no options, or an empty filter collection, the same image instance is returned.
            // Callers that dispose the result must not also dispose the input in that case.
            if (barCodeImageOptions != null
                && barCodeImageOptions.ImageFilters != null
                && barCodeImageOptions.ImageFilters.Count() > 0)
            {
                // Filters run on a clone, so the caller's image is never changed by them.
                Image<Rgba32> clone = bitmap.Clone();
                var imageFilters = barCodeImageOptions.ImageFilters;
                // The filter collection is passed by reference and may be replaced by the reader
                // client. The replacement is stored back on the options, so this method changes
                // the options object it was given.
                clone = ReaderClient.Instance.ApplyFilters(clone, ref imageFilters);
                barCodeImageOptions.ImageFilters = imageFilters;
                return clone;
            }

            return bitmap;
        }

        /// <summary>
        /// creates a new <see cref="MemoryStream"/> from the inputted <paramref name="stream"/>
        /// </summary>
        /// <param name="stream">input stream.</param>
        /// <returns>
        /// An <see cref="MemoryStream"/>.
        /// </returns>
        internal static MemoryStream TurnStreamIntoMemoryStream(this Stream stream)
        {
            // Copies from position 0 and rewinds the new stream, so the caller can read it from
            // the start at once. The caller owns and disposes the returned stream.
            MemoryStream memoryStream = new MemoryStream();
            stream.Position = 0;
            byte[] buffer = new byte[16 * 1024];
            int read;

            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, read);
            }

            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// Replaces any instances of one color in an image with another. SLOW if large image.
        /// </summary>
        /// <param name="bitmap">
        ///  Input bitmap.
        /// </param>
        /// <param name="input">
        /// Color to input.
        /// </param>
        /// <param name="replace">
        /// Color to replace it with.
        /// </param>
        /// <param name="newInput">
        /// Optional second color to replace.
        /// </param>
        /// <param name="newOutput">
        /// Color to replace the second color with.
        /// </param>
        /// <returns>
        /// An <see cref="Image"/>.
        /// </returns>
        internal static Image<Rgba32> ReplaceColors(this Image<Rgba32> bitmap, Color input, Color replace, Color newInput = null, Color newOutput = null)
        {
            Rgba32 pixelColor;
            // Aquamarine is only a placeholder; it is never compared unless a second input color
            // was supplied.
            Color newInputParsed = Color.Aquamarine;
            Color newOutputParsed = Color.Aquamarine;
            // Passing newInput turns on the second replacement pair, and newOutput then becomes
            // required. A newOutput given without newInput is ignored.
            var newInputOutputPresent = newInput != null;
            if (newInputOutputPresent)
            {
                newInputParsed = newInput ?? throw new ArgumentException("Must provide valid new input color", nameof(newInput));
                newOutputParsed = newOutput ?? throw new ArgumentException("Must provide valid new output color", nameof(newInput));
            }

            // Reads come from the original and writes go to the clone, so a replacement color that
            // equals the other input color is not replaced a second time.
            Image<Rgba32> clone = bitmap.Clone();

            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    pixelColor = bitmap[i, j];
                    // Matching compares R, G and B only, so pixels of any alpha match. The written
                    // pixel takes the replacement color's own alpha. If both input colors are
                    // equal, the first pair wins.
                    if (pixelColor.R == input.R && pixelColor.G == input.G && pixelColor.B == input.B)
                    {
                        clone[i, j] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(replace.R, replace.G, replace.B, replace.A));
                    }
                    else if (newInputOutputPresent
                        &&
                        pixelColor.R == newInputParsed.R && pixelColor.G == newInputParsed.G && pixelColor.B == newInputParsed.B)
                    {
                        clone[i, j] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(newOutputParsed.R, newOutputParsed.G, newOutputParsed.B, newOutputParsed.A));
                    }
                    else
                    {
                        // Unmatched pixels are written back unchanged, including their alpha.
                        // Every pixel is visited once, so cost grows with width times height.
                        clone[i, j] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(pixelColor.R, pixelColor.G, pixelColor.B, pixelColor.A));
                    }
                }
            }

            return clone;
        }

        /// <summary>
        /// Creates valid bounding rect from unpredictable input by padding 0s and undersize input.
        /// </summary>
        /// <param name="bitmap">
        ///  Input bitmap.
        /// </param>
        /// <param name="input">
        /// Rectangle to clean.
        /// </param>
        /// <returns>
        /// A <see cref="Rectangle"/> inside the image, or null if none fits.
        /// </returns>
        internal static Rectangle? CleanRectangle(this Image<Rgba32> bitmap, Rectangle input)
        {
            // Negative or zero X/Y snap to 0. A non-positive width or height means "the whole
            // image dimension", and the result is then trimmed to fit. Example on a 100x80 image:
            // (90, -5, 0, 20) becomes x 90, y 0, width 100. That overflows to 190, so the width
            // shrinks to 10, giving (90, 0, 10, 20).
            var maxWidth = bitmap.Width;
            var maxHeight = bitmap.Height;
            var x = input.X > 0 ? input.X : 0;
            var y = input.Y > 0 ? input.Y : 0;
            var width = input.Width > 0 ? input.Width : bitmap.Width;
            var height = input.Height > 0 ? input.Height : bitmap.Height;
            var xpwidth = x + width;
            var yheight = y + height;
            var newWidth = width;
            var newHeight = height;
            if (xpwidth > maxWidth)
            {
                newWidth = maxWidth - x;
            }

            if (yheight > maxHeight)
            {
                newHeight = maxHeight - y;
            }

            // A start outside the image gives a size of zero or less, for example x = 120 on a
            // 100-wide image gives -20, and then no rectangle is returned.
            if (newWidth <= 0 || newHeight <= 0 || newWidth > maxWidth || newHeight > maxHeight)
            {
                return null;
            }

            return new Rectangle(x, y, newWidth, newHeight);
        }

        #endregion

        #region Misc

        /// <summary>
        /// saves input as a stream.
        /// </summary>
        /// <param name="stream">
        ///  Input stream.
        /// </param>
        /// <param name="inputAnyBitmap">
        /// input image
        /// </param>
        /// <param name="imageFormat">
        /// format of the stream
        /// </param>
        /// <param name="imageQualityPercentage">
        /// Quality of said image, 100 is default, 0-100 acceptable
        /// </param>
        internal static void SaveAsStream(this Stream stream, Image<Rgba32> inputAnyBitmap, AnyBitmap.ImageFormat imageFormat = AnyBitmap.ImageFormat.Default, int imageQualityPercentage = 100)
        {
            // A null image writes nothing to the stream. Otherwise the ImageSharp image is
            // converted to AnyBitmap and exported in the requested format and quality.
            if (inputAnyBitmap != null)
            {
                ((AnyBitmap)inputAnyBitmap).ExportStream(stream, imageFormat, imageQualityPercentage);
            }
        }

        /// <summary>
        /// loads raw pixel frame into an image
        /// </summary>
        /// <param name="pixels">
        ///  raw pixel array 32 bit.
        /// </param>
        /// <param name="width">
        /// width of the image in pixels
        /// </param>
        /// <param name="height">
        /// height of the image in pixels
        /// </param>
        /// <returns>
        /// An <see cref="Image"/>.
        /// </returns>
        internal static Image<Rgba32> LoadRawPixelData(byte[] pixels, int width, int height)
        {
            // ImageSharp reads the bytes as packed Rgba32, four bytes per pixel in R, G, B, A
            // order, row by row. The array must therefore hold at least width * height * 4 bytes.
            return Image.LoadPixelData<Rgba32>(pixels, width, height);
        }

        /// <summary>
        /// automatically crops the image
        /// </summary>
        /// <param name="inputImage">
        ///  input image.
        /// </param>
        /// <returns>
        /// An <see cref="Image"/>.
        /// </returns>
        internal static Image<Rgba32> AdaptiveCrop(Image<Rgba32> inputImage)
        {
            // Crops a clone to the region ImageSharp's entropy crop detects as content; the input
            // image is left as it was.
            return inputImage.Clone(img =>
            {
                img.EntropyCrop();
            });
        }

        internal static Image<Rgba32> Expand(Image<Rgba32> img, int expansionValue)
        {
            // BoxPad keeps the image unscaled and pads with white to the larger canvas. Example: a
            // 200x100 image with expansionValue 20 becomes 220x120, with the original centered.
            return img.Clone(x => x.Resize(new ResizeOptions
            {
                Mode = ResizeMode.BoxPad,
                Size = new SixLabors.ImageSharp.Size(img.Width + expansionValue, img.Height + expansionValue),
                PadColor = SixLabors.ImageSharp.Color.White
            }));
        }
        #endregion

        #region Private and Internal

        /// <summary>
        /// Decodes every page (TIFF directory) of an in-memory TIFF into its own Rgba32 image, in
        /// directory order.
        /// </summary>
        static List<Image<Rgba32>> LoadTiff(byte[] input)
        {
            try
            {
                var imageList = new List<Image<Rgba32>>();
                var inputMemoryStream = new MemoryStream(input);
                using (Tiff tif = Tiff.ClientOpen("in-memory", "r", inputMemoryStream, new TiffStream()))
                {
                    // Pages are selected one at a time with SetDirectory. Width, height and pixels
                    // are read from the currently selected page, so that call must come first.
                    short nDirCount = tif.NumberOfDirectories();
                    for (short i = 0; i < nDirCount; i++)
                    {
                        tif.SetDirectory(i);
                        int width = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                        int height = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                        // A page with a zero or negative size is rejected before any buffer is
                        // allocated.
                        if (width <= 0 || height <= 0)
                        {
                            throw new Exception("Image could not be processed with Tiff Package");
                        }

                        // The checked multiply turns an oversized height * width into an
                        // OverflowException. The general catch below rewraps it like any other
                        // decode failure.
                        int[] raster = new int[checked(height * width)];
                        // LibTiff fills the raster with one packed int per pixel, already turned
                        // so that row 0 is the top row. That order lets the loop below copy it
                        // directly.
                        if (!tif.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                        {
                            throw new Exception("Image could not be processed with Tiff Package");
                        }

                        Image<Rgba32> scaledImage = new Image<Rgba32>(width, height);
                        try
                        {
                            scaledImage.ProcessPixelRows(pixels =>
                            {
                                for (int rowIndex = 0; rowIndex < pixels.Height; rowIndex++)
                                {
                                    int currentFullIndex = rowIndex * scaledImage.Width;
                                    var pixelRow = pixels.GetRowSpan(rowIndex);
                                    // iterate through the R G B A pixels to write to C# image object
                                    for (int pointerInXAxisOfImage = 0; pointerInXAxisOfImage < pixelRow.Length; pointerInXAxisOfImage++)
                                    {
                                        ref Rgba32 pixel = ref pixelRow[pointerInXAxisOfImage];
                                        // Each int holds red in its lowest byte, then green, blue
                                        // and alpha. Example: 0x80FF0000 unpacks to R 0, G 0, B
                                        // 255, A 128.
                                        int color = raster[currentFullIndex++];
                                        pixel.R = (byte)((color & 0xFF));
                                        pixel.G = (byte)((color >> 8) & 0xFF);
                                        pixel.B = (byte)((color >> 16) & 0xFF);
                                        pixel.A = (byte)((color >> 24) & 0xFF);
                                    }
                                }
                            });
                            // A clone goes into the list because the working image is disposed in
                            // the finally block whether or not copying succeeded.
                            imageList.Add(scaledImage.Clone());
                        }
                        finally
                        {
                            scaledImage?.Dispose();
                        }
                    }
                }

                return imageList;
            }
            catch (DllNotFoundException ex)
            {
                // A missing native or managed LibTiff dependency is rethrown as
                // DllNotFoundException with guidance on the package to install. All other failures
                // are wrapped in a plain Exception with the cause kept as the inner exception.
                throw new DllNotFoundException("Tiff Handling is needed for .tiff . This can be fixed by installing Iron.BarCode.Extensions.Tiff nuget package.", ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Tiff image could not be processed. Potential library mismatch, can be related to BitMiracle.LibTiff.NET", ex);
            }
        }

        /// <summary>
        /// Finds the middle element of the sorted list.
        /// </summary>
        /// <param name="inputList">The intput list</param>
        /// <typeparam name="T">The list generic type</typeparam>
        /// <returns>The middle element of the sorted list, or the default value if the list is empty.</returns>
        static T MostCommonElement<T>(this IEnumerable<T> inputList)
        {
            // Picks the middle index of the sorted values, taking the upper one of the two middle
            // values for an even count. Example: 5 items give index 2, and 4 items give ceil(1.5)
            // = 2. Callers in this class only pass non-empty lists.
            var index = (int)Math.Ceiling((((double)inputList.Count()) - 1) / 2);
            if (index >= 0)
            {
                // Sorting a copy keeps the caller's list order unchanged; T must be comparable for
                // Sort to succeed.
                List<T> sortedList = inputList.ToList();
                sortedList.Sort();
                return sortedList[index];
            }

            return default;
        }

        /// <summary>
        /// Never returns normally. The message depends on what is known: a file name with an error,
        /// a file name alone (missing or unreadable file), an error alone, or neither, in which
        /// case only the input's runtime type is named.
        /// </summary>
        static void ThrowImageLoadException(this object originalInput, Exception exInput = null, string fileName = null)
        {
            if (!string.IsNullOrEmpty(fileName) && exInput != null)
            {
                throw new DrabeRelCodeFileException($"The image {fileName}, failed to load with error: {exInput.Message}");
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                throw new DrabeRelCodeFileException($"The image file {fileName}, does not appear to exist or provided permissions were insufficient.");
            }

            if (exInput != null)
            {
                throw new DrabeRelCodeFileException($"Failed to read the type of input argument: {originalInput.GetType()} into an Image. This is due to error: {exInput.Message}");
            }

            throw new DrabeRelCodeFileException($"Failed to read the type of input argument: {originalInput.GetType()} into an Image.");
        }

        static List<Image<Rgba32>> ConvertToList(Image<Rgba32> image)
        {
            var result = new List<Image<Rgba32>>();
            // Each frame of a multi-frame image is cloned into its own standalone image. A
            // single-frame image is returned as the same instance, not as a copy.
            if (image.Frames.Count > 1)
            {
                for (int i = 0; i < image.Frames.Count; i++)
                {
                    result.Add(image.Frames.CloneFrame(i));
                }
            }
            else
            {
                result.Add(image);
            }

            return result;
        }
        #endregion
    }
}

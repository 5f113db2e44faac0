/*
 * Turns file paths, byte arrays, streams and AnyBitmap objects into lists of ImageSharp RGBA
 * images, one per frame, and retries the bytes through LibTiff when ImageSharp rejects them. It
 * also supplies the pixel helpers used after decoding. HandleFilters applies the configured
 * filters to a copy and records a BMP snapshot of the result. GetResultRectangle turns ZXing
 * result points into a pixel box; when the points lie on a single line, GetEndPoints or
 * GetStartPoints probe the image luminance to recover the missing dimension, and
 * TrimRectangleToImageBoundries clips the box to the image. The remaining helpers clone, crop,
 * pad, recolour, copy streams and export images.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DrabeRelCode;
    using DrabeRelCode.Exceptions;

    using IronSoftware.Drawing;

    using ZXing;

    using SixLabors.ImageSharp;
    using SixLabors.ImageSharp.PixelFormats;
    using SixLabors.ImageSharp.Processing;
    using SixLabors.ImageSharp.Formats.Bmp;
    using SixLabors.ImageSharp.Formats.Png;
    using SixLabors.ImageSharp.Advanced;
    using Rectangle = IronSoftware.Drawing.Rectangle;

    using BitMiracle.LibTiff.Classic;
    using Color = IronSoftware.Drawing.Color;

    /// <summary>
    /// Holds no state: every member is static and works only on its arguments, except
    /// HandleFilters, which also writes to options.ImageFilters.OutputImages.
    /// </summary>
    internal static class ImageExtensions
    {
        /// <summary>
        /// Dispatches on the runtime type of input. Each branch first decodes with ImageSharp and,
        /// on NotSupportedException, retries the same bytes as TIFF. An input of any other type
        /// matches no branch, so the list stays empty and the check at the end throws
        /// DrabeRelCodeFileException. Multi-frame images come back as one entry per frame.
        /// </summary>
        internal static List<Image<Rgba32>> Load(object input)
        {
            var images = new List<Image<Rgba32>>();

            if (input is string inputString)
            {
                // A path with no file behind it throws DrabeRelCodeFileException naming the full
                // path, with no inner message.
                if (System.IO.File.Exists(inputString))
                {
                    try
                    {
                        images = Load(Image.Load<Rgba32>(inputString));
                    }
                    catch (NotSupportedException)
                    {
                        // ImageSharp rejected the format, so the raw bytes are retried as TIFF. A
                        // failure there becomes DrabeRelCodeUnsupportedException. The catch
                        // (Exception) below belongs to the same try, so it does not intercept that
                        // exception.
                        try
                        {
                            images = LoadTiffImage(System.IO.File.ReadAllBytes(inputString));
                        }
                        catch
                        {
                            throw new DrabeRelCodeUnsupportedException("Image type is not supported");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other decode failure becomes DrabeRelCodeFileException carrying the
                        // full path and the inner message.
                        ThrowExceptionNotLoaded(input, ex, Path.GetFullPath(inputString));
                    }
                }
                else
                {
                    ThrowExceptionNotLoaded(input, null, Path.GetFullPath(inputString));
                }
            }
            else if (input is byte[] inputBytes)
            {
                try
                {
                    images = Load(Image.Load<Rgba32>(inputBytes));
                }
                catch (NotSupportedException)
                {
                    try
                    {
                        images = LoadTiffImage(inputBytes);
                    }
                    catch
                    {
                        throw new DrabeRelCodeUnsupportedException("Image type is not supported");
                    }
                }
                catch (Exception ex)
                {
                    ThrowExceptionNotLoaded(input, ex);
                }
            }
            else if (input is Stream inputStream)
            {
                try
                {
                    // Rewinding lets a stream the caller has already read decode from its first
                    // byte. A non-seekable stream throws NotSupportedException here, which the
                    // handler below treats like an unknown format.
                    inputStream.Position = 0;
                    images = Load(Image.Load<Rgba32>(inputStream));
                }
                catch (NotSupportedException)
                {
                    try
                    {
                        // ToByteArray seeks to the start again, so bytes consumed by the failed
                        // ImageSharp attempt are read a second time.
                        images = LoadTiffImage(ToByteArray(inputStream));
                    }
                    catch
                    {
                        throw new DrabeRelCodeUnsupportedException("Image type is not supported");
                    }
                }
                catch (Exception ex)
                {
                    ThrowExceptionNotLoaded(input, ex);
                }
            }
            else if (input is AnyBitmap inputBitmap)
            {
                try
                {
                    // The bitmap goes through its byte form, so it follows the same decode path as
                    // byte[] input.
                    images = Load(Image.Load<Rgba32>(inputBitmap.GetBytes()));
                }
                catch (NotSupportedException)
                {
                    try
                    {
                        images = LoadTiffImage(inputBitmap.GetBytes());
                    }
                    catch
                    {
                        throw new DrabeRelCodeUnsupportedException("Image type is not supported");
                    }
                }
                catch (Exception ex)
                {
                    ThrowExceptionNotLoaded(input, ex);
                }
            }

            // Reached with an empty list for an input type that no branch handles, and for a TIFF
            // with no directories.
            if (images == null || images.Count == 0)
            {
                ThrowExceptionNotLoaded(input);
            }
            return images;
        }

        /// <summary>
        /// Copies the whole stream from its start into a new array in 16 KB chunks and leaves the
        /// source positioned at its end. The source must be seekable. An empty stream gives an
        /// empty array.
        /// </summary>
        internal static byte[] ToByteArray(Stream input)
        {
            var buffer = new byte[16 * 1024];
            input.Seek(0, SeekOrigin.Begin);
            using (var ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the bounding box of the non-null result points and swaps the axes when
        /// ResultExtensions.BarcodeType reports a vertical orientation. Returns null when the
        /// result has no points. A box that is flat in one axis is padded and then measured from
        /// the pixels.
        /// </summary>
        internal static Rectangle GetResultRectangle(ZXing.Result result, Image<Rgba32> img)
        {
            // The -1 values mean "not set yet". When every point is null they survive the loop,
            // the rectangle becomes X=-1, Y=-1, 1x1, and trimming turns it into a 1x1 box at the
            // origin.
            int? left = -1;
            int? right = -1;
            int? top = -1;
            int? bottom = -1;

            if (result.ResultPoints == null || result.ResultPoints.Length == 0)
            {
                return null;
            }

            foreach (var point in result.ResultPoints)
            {
                if (point == null) continue;

                // For a vertical barcode the point's Y bounds left and right and its X bounds top
                // and bottom, so the box is built in swapped axes.
                if (ResultExtensions.BarcodeType(result) == BarcodeOrientation.Vertical)
                {
                    if (left == -1 || point.Y < left)
                        left = (int)point.Y;
                    if (right == -1 || point.Y > right)
                        right = (int)point.Y;
                    if (top == -1 || point.X < top)
                        top = (int)point.X;
                    if (bottom == -1 || point.X > bottom)
                        bottom = (int)point.X;
                }
                else
                {
                    if (left == -1 || point.X < left)
                        left = (int)point.X;
                    if (right == -1 || point.X > right)
                        right = (int)point.X;
                    if (top == -1 || point.Y < top)
                        top = (int)point.Y;
                    if (bottom == -1 || point.Y > bottom)
                        bottom = (int)point.Y;
                }
            }

            bool vertical = false;
            bool horizontal = false;

            // Skipped when the loop set nothing, in which case the -1 values are kept.
            if (right > -1 || bottom > -1)
            {
                // A zero-width box means the points share one column. It is widened to 40 px
                // around that column and shifted, not shrunk, to stay inside the image. Example:
                // left = right = 10 gives -10..30, which shifts to 0..40; on an image 35 wide the
                // right edge overshoots by 5, so left becomes -5 and is clamped to 0, leaving
                // 0..35.
                if (right == left)
                {
                    vertical = true;

                    //Add space
                    left -= 20;
                    right += 20;

                    //Add space to fit with image boundries
                    if (left < 0)
                    {
                        right -= (int)left;
                        left = 0;
                    }

                    if (right > img.Width)
                    {
                        left -= (right - img.Width);
                        right = img.Width;
                    }

                    if (left < 0)
                        left = 0;
                }

                // Same padding for a zero-height box. Example: points (50,100) and (250,100) give
                // top = bottom = 100, padded to 80..120. horizontal is set, and GetEndPoints then
                // replaces 80 and 120 with measured edges.
                if (bottom == top)
                {
                    horizontal = true;

                    //Add space
                    top -= 20;
                    bottom += 20;

                    //Add space to fit with image boundries
                    if (top < 0)
                    {
                        bottom -= (int)top;
                        top = 0;
                    }
                    if (bottom > img.Height)
                    {
                        top -= (bottom - img.Height);
                        bottom = img.Height;
                    }

                    if (top < 0)
                        top = 0;
                }

                // If the points coincide in both axes, both flags are set and only the horizontal
                // probe runs. The probe starts from the padded top or left (80 in the example
                // above), not from the original line.
                if (horizontal)
                {
                    var yCoords = GetEndPoints(img, (int)top, (int)left, (int)right);
                    top = yCoords[0];
                    bottom = yCoords[1];
                }
                else if (vertical)
                {
                    var xCoords = GetStartPoints(img, (int)left, (int)top, (int)bottom);
                    left = xCoords[0];
                    right = xCoords[1];
                }
            }

            // Width and height are at least 1, so a degenerate box keeps some area. Every path
            // above leaves all four int? values set before these casts.
            var resultRectangle = new IronSoftware.Drawing.Rectangle
            {
                X = (int)left,
                Y = (int)top,
                Width = Math.Max(1, (int)right - (int)left),
                Height = Math.Max(1, (int)(bottom - top))
            };

            // Clipping can still return null, for example when X lies at or beyond the image
            // width.
            return TrimRectangleToImageBoundries(img, resultRectangle);
        }

        /// <summary>
        /// Measures the vertical extent of a horizontal barcode around row yCoord. Random columns
        /// in [left, right) on that row are split into dark (luminance under 0.3) and light (over
        /// 0.7) sets keyed by column, so a repeated column overwrites its earlier sample. The 30
        /// darkest and 30 lightest columns are then walked vertically to where their shade changes,
        /// and the middle value of the hit rows on each side becomes an edge. Returns {upper edge,
        /// lower edge}. Results can differ between calls because the sampling is random.
        /// </summary>
        internal static int[] GetEndPoints(Image<Rgba32> img, int yCoord, int left, int right)
        {
            Random rnd = new Random();
            var darkSamples = new Dictionary<int, float>();
            var lightSamples = new Dictionary<int, float>();

            // x only counts iterations, at most right - left, and the loop also stops at the image
            // width; the sampled column is rand. If left >= right the loop never runs and the
            // method returns {yCoord, yCoord}. Sampling ends early once one set holds over 200
            // columns and the other over 100.
            for (int x = left; x < right && x < img.Width; x++)
            {
                int y = yCoord;
                // The upper bound of Random.Next is exclusive, so column right is never sampled.
                int rand = rnd.Next(left, right);

                var pixelColour = img[rand, y];
                var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                float luminance = (float)color1.GetLuminance() / 100;   //Can use this handy property to get the luminance value of a color
                                                                   //Return values will range between 0.0 and 1.0
                if (luminance < 0.3)
                {
                    darkSamples[rand] = luminance;
                    if (darkSamples.Count() > 200 && lightSamples.Count() > 100)
                        break;
                }
                if (luminance > 0.7)
                {
                    lightSamples[rand] = luminance;
                    if (lightSamples.Count() > 200 && darkSamples.Count() > 100)
                        break;
                }
            }

            // Ties in luminance are ordered by a fresh Guid, so columns of equal shade are picked
            // at random. Each list holds at most 30 columns and can be empty.
            var min = darkSamples.OrderBy(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);
            var max = lightSamples.OrderByDescending(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);
            List<int> downHits = new List<int>();
            List<int> upHits = new List<int>();
            // Dark columns walk down from yCoord and up from yCoord - 1 until a pixel brighter
            // than 0.4. Downward hits go to downHits, upward hits to upHits.
            foreach (var pos in min)
            {
                for (int i = yCoord; i < img.Height; i++)
                {
                    var pixelColour = img[pos, i];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;
                    if (luminance > 0.4)
                    {
                        downHits.Add(i);
                        break;
                    }
                }
                // The loop stops before row 0, so row 0 is never tested. A column whose shade
                // never changes adds no hit.
                for (int i = yCoord - 1; i > 0; i--)
                {
                    var pixelColour = img[pos, i];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;
                    if (luminance > 0.4)
                    {
                        upHits.Add(i);
                        break;
                    }
                }
            }
            // Light columns walk the same two ways but stop at the first pixel darker than 0.6,
            // where a bar begins.
            foreach (var pos in max)
            {
                for (int i = yCoord; i < img.Height; i++)
                {
                    var pixelColour = img[pos, i];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;
                    if (luminance < 0.6)
                    {
                        downHits.Add(i);
                        break;
                    }
                }
                for (int i = yCoord - 1; i > 0; i--)
                {
                    var pixelColour = img[pos, i];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;
                    if (luminance < 0.6)
                    {
                        upHits.Add(i);
                        break;
                    }
                }
            }
            // Each edge is the middle value of its hits (see FindMiddleValue) and falls back to
            // yCoord when there are none. top holds the lower edge, taken from downHits at or
            // below yCoord. bottom holds the upper edge, taken from upHits. The array lists the
            // upper edge first.
            var top = downHits.Count() == 0 ? yCoord : downHits.FindMiddleValue();
            var bottom = upHits.Count() == 0 ? yCoord : upHits.FindMiddleValue();
            return new int[2] { bottom, top };
        }

        /// <summary>
        /// Mirror of GetEndPoints for a vertical barcode. It samples random rows in [top, bottom)
        /// at column xCoord and walks the chosen rows right from xCoord and left from xCoord - 1.
        /// It returns {left edge, right edge}. Column 0 is never tested in the leftward walk.
        /// </summary>
        internal static int[] GetStartPoints(Image<Rgba32> img, int xCoord, int top, int bottom)
        {
            Random rnd = new Random();
            var darkSamples = new Dictionary<int, float>();
            var lightSamples = new Dictionary<int, float>();

            // If top equals bottom the loop never runs, both sample sets stay empty, and the
            // method returns {xCoord, xCoord}.
            for (int y = top; y < bottom; y++)
            {
                int x = xCoord;
                int rand = rnd.Next(top, bottom);

                var pixelColour = img[x, rand];
                var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                float luminance = (float)color1.GetLuminance() / 100;  //Can use this handy property to get the luminance value of a color
                                                                  //Return values will range between 0.0 and 1.0
                if (luminance < 0.3)
                {
                    darkSamples[rand] = luminance;
                    if (darkSamples.Count() > 200 && lightSamples.Count() > 100)
                        break;
                }
                if (luminance > 0.7)
                {
                    lightSamples[rand] = luminance;
                    if (lightSamples.Count() > 200 && darkSamples.Count() > 100)
                        break;
                }
            }

            var min = darkSamples.OrderBy(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);
            var max = lightSamples.OrderByDescending(x => x.Value).ThenBy(x => Guid.NewGuid()).Take(30).Select(x => x.Key);
            List<int> rightHits = new List<int>();
            List<int> leftHits = new List<int>();
            foreach (var pos in min)
            {
                for (int i = xCoord; i < img.Width; i++)
                {
                    var pixelColour = img[i, pos];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;  //Can use this handy property to get the luminance value of a color
                                                                      //Return values will range between 0.0 and 1.0
                    if (luminance > 0.4)
                    {
                        rightHits.Add(i);
                        break;
                    }
                }
                for (int i = xCoord - 1; i > 0; i--)
                {
                    var pixelColour = img[i, pos];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;  //Can use this handy property to get the luminance value of a color
                                                                      //Return values will range between 0.0 and 1.0
                    if (luminance > 0.4)
                    {
                        leftHits.Add(i);
                        break;
                    }
                }
            }
            // Light rows stop at the first pixel darker than 0.6, where a bar begins.
            foreach (var pos in max)
            {
                for (int i = xCoord; i < img.Width; i++)
                {
                    var pixelColour = img[i, pos];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;  //Can use this handy property to get the luminance value of a color
                                                                      //Return values will range between 0.0 and 1.0
                    if (luminance < 0.6)
                    {
                        rightHits.Add(i);
                        break;
                    }
                }
                for (int i = xCoord - 1; i > 0; i--)
                {
                    var pixelColour = img[i, pos];
                    var color1 = Color.FromArgb(pixelColour.R, pixelColour.G, pixelColour.B);
                    float luminance = (float)color1.GetLuminance() / 100;  //Can use this handy property to get the luminance value of a color
                                                                      //Return values will range between 0.0 and 1.0
                    if (luminance < 0.6)
                    {
                        leftHits.Add(i);
                        break;
                    }
                }
            }
            // Each edge is the middle value of its hits and falls back to xCoord when there are
            // none.
            var right = rightHits.Count() == 0 ? xCoord : rightHits.FindMiddleValue();
            var left = leftHits.Count() == 0 ? xCoord : leftHits.FindMiddleValue();
            return new int[2] { left, right };
        }

        /// <summary>
        /// Returns the input image itself when options, its filter list or the list's items are
        /// missing. Otherwise the filters run in list order on a clone, so the caller's image is
        /// not changed and the returned image is a separate object. Filter types not matched below
        /// are skipped without error.
        /// </summary>
        internal static Image<Rgba32> HandleFilters(Image<Rgba32> imageSharpImage, BarcodeReaderOptions options)
        {
            if (options != null && options.ImageFilters != null && options.ImageFilters.Count() > 0)
            {
                var clonedImage = imageSharpImage.Clone();
                if (options.ImageFilters != null)
                {
                    MemoryStream stream;

                    foreach (var currentFilter in options.ImageFilters)
                    {
                        if (currentFilter is DrabeRelCode.SharpenFilter sharpenFilter)
                        {
                            // A Sigma of zero or less uses the GaussianSharpen overload without a
                            // sigma argument.
                            if (sharpenFilter.Sigma > 0)
                            {
                                clonedImage.Mutate(x => x.GaussianSharpen(sharpenFilter.Sigma));
                            }
                            else
                            {
                                clonedImage.Mutate(x => x.GaussianSharpen());
                            }
                        }
                        else if (currentFilter is DrabeRelCode.BrightnessFilter brightnessFilter)
                        {
                            clonedImage.Mutate(x => x.Brightness(brightnessFilter.Amount));
                        }
                        else if (currentFilter is DrabeRelCode.ContrastFilter contrastFilter)
                        {
                            clonedImage.Mutate(x => x.Contrast(contrastFilter.Amount));
                        }
                        else if (currentFilter is DrabeRelCode.AdaptiveThresholdFilter adaptiveThreshold)
                        {
                            // The overload depends on which optional fields are set: both colours
                            // plus a region, both colours alone, or only the threshold. A region
                            // without both colours is not used.
                            if (adaptiveThreshold.Upper != null && adaptiveThreshold.Lower != null && adaptiveThreshold.Rectangle is not null)
                            {
                                clonedImage.Mutate(x => x.AdaptiveThreshold(adaptiveThreshold.Upper, adaptiveThreshold.Lower, adaptiveThreshold.Threshold, adaptiveThreshold.Rectangle));
                            }
                            else if (adaptiveThreshold.Upper != null && adaptiveThreshold.Lower != null)
                            {
                                clonedImage.Mutate(x => x.AdaptiveThreshold(adaptiveThreshold.Upper, adaptiveThreshold.Lower, adaptiveThreshold.Threshold));
                            }
                            else
                            {
                                clonedImage.Mutate(x => x.AdaptiveThreshold(adaptiveThreshold.Threshold));
                            }
                        }
                        else if (currentFilter is DrabeRelCode.BinaryThresholdFilter binaryThreshold)
                        {
                            // Same fallback from region, to colours, to threshold alone, but
                            // BinaryThreshold takes the threshold as its first argument.
                            if (binaryThreshold.Upper != null && binaryThreshold.Lower != null && binaryThreshold.Rectangle is not null)
                            {
                                clonedImage.Mutate(x => x.BinaryThreshold(binaryThreshold.Threshold, binaryThreshold.Upper, binaryThreshold.Lower, binaryThreshold.Rectangle));
                            }
                            else if (binaryThreshold.Upper != null && binaryThreshold.Lower != null)
                            {
                                clonedImage.Mutate(x => x.BinaryThreshold(binaryThreshold.Threshold, binaryThreshold.Upper, binaryThreshold.Lower));
                            }
                            else
                            {
                                clonedImage.Mutate(x => x.BinaryThreshold(binaryThreshold.Threshold));
                            }
                        }
                        else if (currentFilter is DrabeRelCode.InvertFilter invertFilter)
                        {
                            // Inversion is limited to Rectangle when one is given and covers the
                            // whole image otherwise.
                            if (invertFilter.Rectangle is not null)
                            {
                                clonedImage.Mutate(x => x.Invert(invertFilter.Rectangle));
                            }
                            else
                                clonedImage.Mutate(x => x.Invert());
                        }
                    }

                    // A BMP snapshot of the filtered image is appended to
                    // ImageFilters.OutputImages, one entry per call. The list is copied and
                    // reassigned, not extended in place.
                    stream = new MemoryStream();
                    try
                    {
                        // The snapshot is taken after all filters have run, so it shows their
                        // combined effect rather than each step.
                        clonedImage.Save(stream, new BmpEncoder());

                        var bitmaps = new List<AnyBitmap>();
                        if (options.ImageFilters.OutputImages != null)
                        {
                            bitmaps = options.ImageFilters.OutputImages.ToList();
                        }
                        bitmaps.Add(new AnyBitmap(stream.ToArray()));
                        options.ImageFilters.OutputImages = bitmaps;
                    }
                    finally
                    {
                        if(stream != null)
                        {
                            stream.Dispose();
                        }
                    }
                }
                return clonedImage;
            }
            else return imageSharpImage;
        }

        /// <summary>
        /// Copies input from position 0 into a new MemoryStream and rewinds the copy so it can be
        /// read at once. The source is left at its end and must be seekable. The caller owns the
        /// returned stream.
        /// </summary>
        internal static MemoryStream CloneStream(Stream input)
        {
            var buffer = new byte[16 * 1024];
            var stream = new MemoryStream();
            input.Position = 0;
            int read;

            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                stream.Write(buffer, 0, read);
            }
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Returns a copy in which pixels whose RGB equals previous become replaced, taking
        /// replaced's alpha; the source pixel's alpha is ignored when matching. When replaced2 is
        /// not null, pixels matching it become replaced3, which must then also be set. A pixel
        /// matching both previous and replaced2 follows the first rule. Other pixels are copied
        /// unchanged. Example: with previous black and replaced white, a (0,0,0,128) pixel becomes
        /// white with replaced's alpha.
        /// </summary>
        internal static Image<Rgba32> ReplaceColor(Image<Rgba32> image, Color previous, Color replaced, Color replaced2, Color replaced3)
        {
            Rgba32 pixel;

            // Aquamarine is only a placeholder. It is never compared unless extraColors is true,
            // and in that case it is overwritten.
            Color color_to_replace = Color.Aquamarine;
            Color color_to_replace_replacement = Color.Aquamarine;
            bool extraColors = replaced2 != null;

            if (extraColors)
            {
                color_to_replace = replaced2 ?? throw new ArgumentException("The second color to replace must be set.", nameof(replaced2));
                color_to_replace_replacement = replaced3 ?? throw new ArgumentException("The second replacement color must be set.", nameof(replaced2));
            }

            // The caller's image is only read; all writes go to this clone.
            Image<Rgba32> img = image.Clone();

            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    pixel = image[x, y];

                    if (pixel.R == previous.R && pixel.G == previous.G && pixel.B == previous.B)
                    {
                        img[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(replaced.R, replaced.G, replaced.B, replaced.A));
                    }
                    else if (extraColors && pixel.R == color_to_replace.R && pixel.G == color_to_replace.G && pixel.B == color_to_replace.B)
                    {
                        img[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(color_to_replace_replacement.R, color_to_replace_replacement.G, color_to_replace_replacement.B, color_to_replace_replacement.A));
                    }
                    else
                    {
                        img[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(pixel.R, pixel.G, pixel.B, pixel.A));
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// Moves a negative X or Y to 0 without shrinking the size, and reads a width or height of
        /// zero or less as the full image size. The right and bottom edges are then cut at the
        /// image border. Example: on a 100x80 image, (90, -5, 30, 0) becomes (90, 0, 30, 80); the
        /// right edge at 120 is cut to 100, giving (90, 0, 10, 80). Returns null when nothing
        /// remains inside the image.
        /// </summary>
        internal static Rectangle TrimRectangleToImageBoundries(Image<Rgba32> image, Rectangle rect)
        {
            int width = image.Width;
            int height = image.Height;
            int rectXValue = (rect.X > 0) ? rect.X : 0;
            int rectYValue = (rect.Y > 0) ? rect.Y : 0;
            int rectWidthValue = (rect.Width > 0) ? rect.Width : image.Width;
            int rectHeightValue = (rect.Height > 0) ? rect.Height : image.Height;

            var rightMost = rectXValue + rectWidthValue;
            var bottommost = rectYValue + rectHeightValue;

            int newRectWidthValue = rectWidthValue;
            int newRectHeightValue = rectHeightValue;

            if (rightMost > width)
            {
                newRectWidthValue = width - rectXValue;
            }

            if (bottommost > height)
            {
                newRectHeightValue = height - rectYValue;
            }

            if (newRectWidthValue <= 0 || newRectHeightValue <= 0 || newRectWidthValue > width || newRectHeightValue > height)
            {
                return null;
            }
            return new Rectangle(rectXValue, rectYValue, newRectWidthValue, newRectHeightValue, MeasurementUnits.Pixels);
        }

        /// <summary>
        /// Converts the image to AnyBitmap through its explicit cast and writes it to stream in the
        /// given format and quality (default 100). A null image writes nothing.
        /// MissingMethodException or TypeInitializationException during export is rethrown as
        /// NotSupportedException, with the original as inner exception.
        /// </summary>
        internal static void SaveAnyBitmapToStream(Stream stream, Image<Rgba32> image, IronSoftware.Drawing.AnyBitmap.ImageFormat format = AnyBitmap.ImageFormat.Default, int quality = 100)
        {
            if (image is not null)
            {
                try
                {
                    ((AnyBitmap)image).ExportStream(stream, format, quality);
                }
                catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
                {
                    throw new NotSupportedException("System.Drawing.Common can only run on Windows. In linux or MacOS, DrabeRelcode requires to install DrabeRelcode.Codeless and set : \"install_libgdiplus\": true, in appsettings.json", ex);
                }
            }
        }

        /// <summary>
        /// imageBytes holds packed RGBA, 4 bytes per pixel, row by row, so it needs at least width
        /// * height * 4 bytes.
        /// </summary>
        internal static Image<Rgba32> LoadPixelData(byte[] imageBytes, int width, int height)
        {
            return Image.LoadPixelData<Rgba32>(imageBytes, width, height);
        }

        /// <summary>
        /// Returns a new image cropped with ImageSharp's EntropyCrop, which trims low-entropy
        /// borders. The input is not changed.
        /// </summary>
        internal static Image<Rgba32> GetClone(Image<Rgba32> image)
        {
            return image.Clone(img => img.EntropyCrop());
        }

        /// <summary>
        /// Makes a copy on a canvas increaseSize pixels larger in each dimension, padded with
        /// white. Example: a 200x100 image with increaseSize 20 becomes 220x120.
        /// </summary>
        internal static Image<Rgba32> ResizeImage(Image<Rgba32> img, int increaseSize)
        {
            return img.Clone(copyFrom =>
                copyFrom.Resize(new ResizeOptions
                {
                    Mode = ResizeMode.BoxPad,
                    Size = new SixLabors.ImageSharp.Size(img.Width + increaseSize, img.Height + increaseSize),
                    PadColor = SixLabors.ImageSharp.Color.White
                }));
                
        }

        /// <summary>
        /// Decodes every directory (page) of an in-memory TIFF into its own RGBA image, in file
        /// order. A TIFF with no directories yields an empty list. Any failure is rethrown as a
        /// plain Exception wrapping the cause, including the dimension and read checks inside. The
        /// one exception is DllNotFoundException, which is rethrown as DllNotFoundException.
        /// </summary>
        internal static List<Image<Rgba32>> LoadTiffImage(byte[] tiffBytes)
        {
            // open a TIFF stored in the stream
            try
            {
                var imagesToReturn = new List<Image<Rgba32>>();
                var ms = new MemoryStream(tiffBytes);
                using (
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Tiff.ClientOpen(string, string, object, TiffStream)' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                    var tiff = Tiff.ClientOpen("in-memory", "r", ms, new TiffStream()))
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Tiff.ClientOpen(string, string, object, TiffStream)' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                {
                    // Get the frame count from the tiff
                    short dircount = tiff.NumberOfDirectories();
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Tiff.NumberOfDirectories()' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                    for (short i = 0; i < dircount; i++)
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Tiff.NumberOfDirectories()' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                    {
                        tiff.SetDirectory(i);

                        int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                        int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();

                        // The pixel count must fit in int because the raster below holds one int
                        // per pixel. Example: 50000 x 50000 is 2.5 billion and is rejected.
                        if (width <= 0 || height <= 0 || (long)width * height > int.MaxValue)
                            throw new Exception("Invalid TIFF image dimensions");


                        // Read the image into the memory buffer 
                        var raster = new int[height * width];
                        // if ReadRGBAImageOriented returns false, we got a corrupt image
                        if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                            throw new Exception("Unable to read TIFF image data");


                        // create a wrapper image, which will use our memory directly
                        var image = new Image<Rgba32>(width, height);

                        try
                        {
                            image.ProcessPixelRows(accessor =>
                            {
                                for (int r = 0; r < accessor.Height; r++)
                                {
                                    // The image width equals the TIFF width, so each row consumes
                                    // exactly width ints of raster starting at r * width.
                                    int rowStart = r * image.Width;

                                    var pixels = accessor.GetRowSpan(r);

                                    for (int i = 0; i < pixels.Length; ++i)
                                    {
                                        ref Rgba32 pixel = ref pixels[i];

                                        // Each int packs R in its lowest byte, then G, B and A.
                                        // Example: 0x80FF0000 unpacks to R 0, G 0, B 255, A 128.
                                        int raw = raster[rowStart++];

                                        pixel.R = (byte)((raw) & 0xff);
                                        pixel.G = (byte)((raw >> 8) & 0xff);
                                        pixel.B = (byte)((raw >> 16) & 0xff);
                                        pixel.A = (byte)((raw >> 24) & 0xff);
                                    }
                                }
                            });
                            // The clone goes into the list, and the working image is disposed in
                            // the finally block even when the pixel copy fails.
                            imagesToReturn.Add(image.Clone());
                        }
                        finally
                        {
                            if (image != null) { image.Dispose(); }
                        }

                    }
                }

                return imagesToReturn;
            }
            catch (DllNotFoundException ex)
            {
                throw new DllNotFoundException("DrabeRelCode couldn't load a Tiff library for this operating system. Please contact support@ironsoftware.com", ex);
            }
            catch (Exception ex)
            {
                throw new Exception("DrabeRelCode couldn't open the TIFF due to an unknown error. Please contact support@ironsoftware.com", ex);
            }

        }

        /// <summary>
        /// Sorts a copy of the data and returns the element at index ceil((n - 1) / 2), the upper
        /// middle. Example: 5 values give index 2, the median, and 4 values also give index 2, the
        /// third smallest. Both callers check for an empty list before calling.
        /// </summary>
        static T FindMiddleValue<T>(this IEnumerable<T> data)
        {
            int middle = (int)Math.Ceiling((data.Count() - 1) / 2.0);
            if (middle < 0)
                return default;
            var sorted = data.ToList();
            sorted.Sort();
            return sorted[middle];
        }

        /// <summary>
        /// Always throws DrabeRelCodeFileException. The message names filePath when given and
        /// appends ex.Message when ex is given.
        /// </summary>
        private static void ThrowExceptionNotLoaded(object image_content, Exception ex = null, string filePath = null)
        {
            // Checks run from the most detail to the least: path with inner message, path alone,
            // input type with inner message, input type alone.
            if (!string.IsNullOrEmpty(filePath) && ex != null)
                throw new DrabeRelCodeFileException(string.Format("Image \"{0}\" could not be opened. Exception: Exception : Image type could not be determined or image type is not supported. {1}", filePath, ex.Message));
            else if (!string.IsNullOrEmpty(filePath))
                throw new DrabeRelCodeFileException(string.Format("Image \"{0}\" could not be opened. Image type could not be determined or image type is not supported.", filePath));
            else if (ex != null)
                throw new DrabeRelCodeFileException(string.Format("Image content of type {0} could not be opened. Exception : Image type could not be determined or image type is not supported. {1}", image_content.GetType(), ex.Message));
            else
                throw new DrabeRelCodeFileException(string.Format("Image content of type {0} could not be opened. Image type could not be determined or image type is not supported.", image_content.GetType()));
        }

        /// <summary>
        /// Splits a multi-frame image into one cloned single-frame image per frame. A single-frame
        /// image is returned as the same instance, not a copy.
        /// </summary>
        private static List<Image<Rgba32>> Load(Image<Rgba32> image)
        {
            var images = new List<Image<Rgba32>>();
            if (image.Frames.Count > 1)
            {
                for (int i = 0; i < image.Frames.Count; i++)
                {
                    images.Add(image.Frames.CloneFrame(i));
                }
            }
            else
            {
                images.Add(image);
            }
            return images;
        }
    }
}

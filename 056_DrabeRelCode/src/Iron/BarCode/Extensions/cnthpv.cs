/*
 * Helpers for streams and ImageSharp Rgba32 images: copying streams into byte arrays or rewound
 * MemoryStreams, clamping rectangles to image bounds, applying filters, recolouring, cropping,
 * padding, exporting, and decoding every TIFF page into its own image. incbqz and incbra estimate
 * where the colour flips along a row or column. They sample random pixels, rank them by luminance,
 * scan outward from each, and reduce the hits with the private Median extension. The class holds
 * no shared state, and each sampling call makes its own Random, so repeated calls on the same
 * input can return different edges.
 */
using DrabeRelCode;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using DrabeRelCode.Exceptions;
using DrabeRelCode.ReaderInternals;
using Color = IronSoftware.Drawing.Color;
using Rectangle = IronSoftware.Drawing.Rectangle;

namespace Iron.BarCode.Extensions
{
    internal static class cnthpv
    {
        /// <summary>
        /// Copies the whole stream into a new byte array through a fixed-size buffer. The source
        /// must support Seek, because reading restarts from a fixed offset rather than from the
        /// caller's current position.
        /// </summary>
        internal static byte[] incbqx(Stream source)
        {
            byte[] buffer = new byte[cntiik.hvdwhi(12)];
            source.Seek(cntiik.hvdwhi(1), SeekOrigin.Begin);
            using (MemoryStream output = new MemoryStream())
            {
                int read;
                // Reads until Read returns no more than the constant, which ends the copy at end
                // of stream; only the bytes actually read are written, so a short final chunk is
                // not padded.
                while ((read = source.Read(buffer, cntiik.hvdwhi(1), buffer.Length)) > cntiik.hvdwhi(1))
                {
                    output.Write(buffer, cntiik.hvdwhi(1), read);
                }
                return output.ToArray();
            }
        }
        
        /// <summary>
        /// Builds an axis-aligned box around the region's points in jsasnf and clamps it to the
        /// image. The min and max coordinates are cut to the image edges and truncated to int, and
        /// width and height are floored at a constant so a region lying outside the image cannot
        /// give a negative size.
        /// </summary>
        internal static Rectangle incbqy(cnthqe region, Image<Rgba32> image)
        {
            int left = (int)Math.Max(cntiik.hvdwhk(0), region.jsasnf.Min((IronSoftware.Drawing.PointF p) => p.X));
            int top = (int)Math.Max(cntiik.hvdwhk(0), region.jsasnf.Min((IronSoftware.Drawing.PointF p) => p.Y));
            int right = (int)Math.Min(image.Width - cntiik.hvdwhi(0), region.jsasnf.Max((IronSoftware.Drawing.PointF p) => p.X));
            int bottom = (int)Math.Min(image.Height - cntiik.hvdwhi(0), region.jsasnf.Max((IronSoftware.Drawing.PointF p) => p.Y));
            return new Rectangle() { X = left, Y = top, Width = Math.Max(cntiik.hvdwhi(0), right - left), Height = Math.Max(cntiik.hvdwhi(0), bottom - top) };
        }
        
        /// <summary>
        /// Estimates two rows around a given row where the image's dark and light areas change,
        /// from pixels on that row between start and end. Element hvdwhi(0) of the result is the
        /// downward edge and element hvdwhi(1) the upward one; either falls back to row when no
        /// sample finds a flip.
        /// </summary>
        internal static int[] incbqz(Image<Rgba32> image, int row, int start, int end)
        {
            Random random = new Random();
            Dictionary<int, float> dark = new Dictionary<int, float>();
            Dictionary<int, float> light = new Dictionary<int, float>();
            // The loop counts attempts, not distinct pixels: each pass picks a random column,
            // which may repeat, and the dictionaries are keyed by column, so a repeat overwrites
            // instead of adding a second sample.
            for (int i = start; i < end && i < image.Width; i += cntiik.hvdwhi(0))
            {
                int y = row;
                int x = random.Next(start, Math.Min(end, image.Width));
                Rgba32 pixel = image[x, y];
                // Luminance is divided by a constant so it can be compared with the hvdwhl
                // thresholds; a pixel is filed as dark, light or neither.
                float luminance = (float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1);
                if (luminance < cntiik.hvdwhl(2))
                {
                    dark[x] = luminance;
                    // Sampling stops early once one class has more than one count and the other
                    // more than a second count, saving work on wide spans.
                    if (dark.Count() > cntiik.hvdwhi(13) && light.Count() > cntiik.hvdwhi(11)) break;
                }
                if (luminance > cntiik.hvdwhl(3))
                {
                    light[x] = luminance;
                    if (light.Count() > cntiik.hvdwhi(13) && dark.Count() > cntiik.hvdwhi(11)) break;
                }
            }
            // Only a fixed number of the most extreme columns are kept; ties in luminance are
            // broken by a fresh Guid, so equal pixels are chosen in random order.
            IEnumerable<int> darkest = dark.OrderBy((KeyValuePair<int, float> pair) => pair.Value).ThenBy((KeyValuePair<int, float> pair) => Guid.NewGuid()).Take(cntiik.hvdwhi(14)).Select((KeyValuePair<int, float> pair) => pair.Key);
            IEnumerable<int> lightest = light.OrderByDescending((KeyValuePair<int, float> pair) => pair.Value).ThenBy((KeyValuePair<int, float> pair) => Guid.NewGuid()).Take(cntiik.hvdwhi(14)).Select((KeyValuePair<int, float> pair) => pair.Key);
            List<int> forward = new List<int>();
            List<int> backward = new List<int>();
            foreach (int column in darkest)
            {
                // From each dark column, scans down from the row itself and records the first y
                // whose luminance exceeds the hvdwhl(4) threshold; a column that never crosses
                // adds nothing.
                for (int y = row; y < image.Height; y += cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[column, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) > cntiik.hvdwhl(4))
                    {
                        forward.Add(y);
                        break;
                    }
                }
                // The upward scan starts one step above row and stops before reaching the constant
                // lower bound, so that bound itself is never tested.
                for (int y = row - cntiik.hvdwhi(0); y > cntiik.hvdwhi(1); y -= cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[column, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) > cntiik.hvdwhl(4))
                    {
                        backward.Add(y);
                        break;
                    }
                }
            }
            // Light columns use the opposite test, stopping at the first pixel below the hvdwhl(5)
            // threshold, so both kinds of sample vote for the same edges.
            foreach (int column in lightest)
            {
                for (int y = row; y < image.Height; y += cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[column, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) < cntiik.hvdwhl(5))
                    {
                        forward.Add(y);
                        break;
                    }
                }
                for (int y = row - cntiik.hvdwhi(0); y > cntiik.hvdwhi(1); y -= cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[column, y];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) < cntiik.hvdwhl(5))
                    {
                        backward.Add(y);
                        break;
                    }
                }
            }
            // Median picks one recorded position, which limits the effect of a stray sample; an
            // empty list keeps the starting row.
            int forwardEdge = forward.Count() == 0 ? row : forward.Median();
            int backwardEdge = backward.Count() == 0 ? row : backward.Median();
            int[] result = new int[cntiik.hvdwhi(2)];
            result[cntiik.hvdwhi(1)] = backwardEdge;
            result[cntiik.hvdwhi(0)] = forwardEdge;
            return result;
        }
        
        /// <summary>
        /// Same edge search as incbqz with rows and columns swapped: it samples random rows in one
        /// column, then scans left and right along each chosen row. Element hvdwhi(0) is the
        /// rightward edge and hvdwhi(1) the leftward one, with column as the fallback.
        /// </summary>
        internal static int[] incbra(Image<Rgba32> image, int column, int start, int end)
        {
            Random random = new Random();
            Dictionary<int, float> dark = new Dictionary<int, float>();
            Dictionary<int, float> light = new Dictionary<int, float>();
            // Unlike the row version, the range is not clipped to the image, so start and end must
            // lie inside the image height or the pixel indexer throws.
            for (int i = start; i < end; i += cntiik.hvdwhi(0))
            {
                int x = column;
                int y = random.Next(start, end);
                Rgba32 pixel = image[x, y];
                float luminance = (float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1);
                if (luminance < cntiik.hvdwhl(2))
                {
                    dark[y] = luminance;
                    if (dark.Count() > cntiik.hvdwhi(13) && light.Count() > cntiik.hvdwhi(11)) break;
                }
                if (luminance > cntiik.hvdwhl(3))
                {
                    light[y] = luminance;
                    if (light.Count() > cntiik.hvdwhi(13) && dark.Count() > cntiik.hvdwhi(11)) break;
                }
            }
            IEnumerable<int> darkest = dark.OrderBy((KeyValuePair<int, float> pair) => pair.Value).ThenBy((KeyValuePair<int, float> pair) => Guid.NewGuid()).Take(cntiik.hvdwhi(14)).Select((KeyValuePair<int, float> pair) => pair.Key);
            IEnumerable<int> lightest = light.OrderByDescending((KeyValuePair<int, float> pair) => pair.Value).ThenBy((KeyValuePair<int, float> pair) => Guid.NewGuid()).Take(cntiik.hvdwhi(14)).Select((KeyValuePair<int, float> pair) => pair.Key);
            List<int> forward = new List<int>();
            List<int> backward = new List<int>();
            foreach (int row in darkest)
            {
                for (int x = column; x < image.Width; x += cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[x, row];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) > cntiik.hvdwhl(4))
                    {
                        forward.Add(x);
                        break;
                    }
                }
                for (int x = column - cntiik.hvdwhi(0); x > cntiik.hvdwhi(1); x -= cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[x, row];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) > cntiik.hvdwhl(4))
                    {
                        backward.Add(x);
                        break;
                    }
                }
            }
            foreach (int row in lightest)
            {
                for (int x = column; x < image.Width; x += cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[x, row];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) < cntiik.hvdwhl(5))
                    {
                        forward.Add(x);
                        break;
                    }
                }
                for (int x = column - cntiik.hvdwhi(0); x > cntiik.hvdwhi(1); x -= cntiik.hvdwhi(0))
                {
                    Rgba32 pixel = image[x, row];
                    if ((float)Color.FromArgb(pixel.R, pixel.G, pixel.B).GetLuminance() / cntiik.hvdwhk(1) < cntiik.hvdwhl(5))
                    {
                        backward.Add(x);
                        break;
                    }
                }
            }
            int forwardEdge = forward.Count() == 0 ? column : forward.Median();
            int backwardEdge = backward.Count() == 0 ? column : backward.Median();
            int[] result = new int[cntiik.hvdwhi(2)];
            result[cntiik.hvdwhi(1)] = backwardEdge;
            result[cntiik.hvdwhi(0)] = forwardEdge;
            return result;
        }
        
        /// <summary>
        /// Returns a filtered clone when the options carry more filters than the constant.
        /// Otherwise the same image instance comes back, so callers must not dispose the result
        /// separately from the input in that case.
        /// </summary>
        internal static Image<Rgba32> incbrb(Image<Rgba32> image, BarcodeReaderOptions options)
        {
            if (options != null && options.ImageFilters != null && options.ImageFilters.Count() > cntiik.hvdwhi(1))
            {
                Image<Rgba32> filtered = image.Clone();
                ImageFilterCollection filters = options.ImageFilters;
                filtered = ReaderClient.Instance.ApplyFilters(filtered, filters);
                options.ImageFilters = filters;
                return filtered;
            }
            return image;
        }
        
        /// <summary>
        /// Like incbqx, but the copy is returned as a MemoryStream rewound to its start, ready to
        /// read. The caller owns and disposes it, and the source must allow setting Position.
        /// </summary>
        internal static MemoryStream incbrc(Stream source)
        {
            MemoryStream output = new MemoryStream();
            source.Position = cntiik.hvdwhi(1);
            byte[] buffer = new byte[cntiik.hvdwhi(12)];
            int read;
            while ((read = source.Read(buffer, cntiik.hvdwhi(1), buffer.Length)) > cntiik.hvdwhi(1))
            {
                output.Write(buffer, cntiik.hvdwhi(1), read);
            }
            output.Position = cntiik.hvdwhi(1);
            return output;
        }
        
        /// <summary>
        /// Returns a copy in which pixels whose RGB exactly matches sourceColor become targetColor,
        /// and optionally a second pair is mapped too. Alpha is ignored when matching but the
        /// target's alpha is written; every other pixel is copied unchanged.
        /// </summary>
        internal static Image<Rgba32> incbrd(Image<Rgba32> image, Color sourceColor, Color targetColor, Color secondSourceColor, Color secondTargetColor)
        {
            Rgba32 pixel;
            Color secondSource = IronSoftware.Drawing.Color.Aquamarine;
            Color secondTarget = IronSoftware.Drawing.Color.Aquamarine;
            // The second mapping applies only when secondSourceColor is non-null, and then
            // secondTargetColor must also be given, or an ArgumentException is thrown.
            bool hasSecond = secondSourceColor != null;
            if (hasSecond)
            {
                secondSource = secondSourceColor ?? throw new System.ArgumentException(cntiij.hvdwhf(34854), cntiij.hvdwhf(35059));
                secondTarget = secondTargetColor ?? throw new System.ArgumentException(cntiij.hvdwhf(35038), cntiij.hvdwhf(35059));
            }
            Image<Rgba32> result = image.Clone();
            for (int x = cntiik.hvdwhi(1); x < image.Width; x += cntiik.hvdwhi(0))
            {
                for (int y = cntiik.hvdwhi(1); y < image.Height; y += cntiik.hvdwhi(0))
                {
                    pixel = image[x, y];
                    // The first pair is tested first, so if both source colours are equal the
                    // first target wins.
                    if (pixel.R == sourceColor.R && pixel.G == sourceColor.G && pixel.B == sourceColor.B)
                    {
                        result[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(targetColor.R, targetColor.G, targetColor.B, targetColor.A));
                    }
                    else if (hasSecond && pixel.R == secondSource.R && pixel.G == secondSource.G && pixel.B == secondSource.B)
                    {
                        result[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(secondTarget.R, secondTarget.G, secondTarget.B, secondTarget.A));
                    }
                    else
                    {
                        result[x, y] = (Rgba32)new SixLabors.ImageSharp.Color(new Rgba32(pixel.R, pixel.G, pixel.B, pixel.A));
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Normalises a requested region against the image and returns null when nothing usable
        /// remains.
        /// </summary>
        internal static Rectangle incbre(Image<Rgba32> image, Rectangle region)
        {
            int imageWidth = image.Width;
            int imageHeight = image.Height;
            int x = region.X > cntiik.hvdwhi(1) ? region.X : cntiik.hvdwhi(1);
            int y = region.Y > cntiik.hvdwhi(1) ? region.Y : cntiik.hvdwhi(1);
            // A width or height not above the constant means the full image dimension, so an empty
            // rectangle selects the whole image from its origin.
            int width = region.Width > cntiik.hvdwhi(1) ? region.Width : image.Width;
            int height = region.Height > cntiik.hvdwhi(1) ? region.Height : image.Height;
            int right = x + width;
            int bottom = y + height;
            int clippedWidth = width;
            int clippedHeight = height;
            // Clipping keeps x and shrinks the width: if x stays 80 with width 50 on a
            // 100-pixel-wide image, right is 130, so the width becomes 20.
            if (right > imageWidth)
            {
                clippedWidth = imageWidth - x;
            }
            if (bottom > imageHeight)
            {
                clippedHeight = imageHeight - y;
            }
            // Sizes not above the constant, and sizes still larger than the image (possible when x
            // or y lie outside it), are rejected with null rather than an exception.
            if (clippedWidth <= cntiik.hvdwhi(1) || clippedHeight <= cntiik.hvdwhi(1) || clippedWidth > imageWidth || clippedHeight > imageHeight) return null;
            return new Rectangle(x, y, clippedWidth, clippedHeight, MeasurementUnits.Pixels);
        }

        /// <summary>
        /// Writes the image to the stream through its AnyBitmap conversion, using the given format
        /// and quality; a null image writes nothing and raises no error.
        /// </summary>
        internal static void incbrf(Stream stream, Image<Rgba32> image, AnyBitmap.ImageFormat format = AnyBitmap.ImageFormat.Default, int quality = 100)
        {
            if (image != null) ((AnyBitmap)image).ExportStream(stream, format, quality);
        }
        
        /// <summary>
        /// The byte array is read as packed Rgba32 pixels, four bytes each, row by row, for the
        /// given width and height.
        /// </summary>
        internal static Image<Rgba32> incbrg(byte[] pixels, int width, int height)
        {
            return Image.LoadPixelData<Rgba32>(pixels, width, height);
        }
        
        /// <summary>
        /// Crops to the area that EntropyCrop finds, working on a clone so the input is left
        /// intact.
        /// </summary>
        internal static Image<Rgba32> incbrh(Image<Rgba32> image)
        {
            return image.Clone((IImageProcessingContext context) => context.EntropyCrop());
        }
        
        /// <summary>
        /// Grows the canvas by padding in each dimension without scaling the content. BoxPad
        /// centres the image on white, so padding 20 on a 200x100 image gives 220x120 with 10
        /// pixels on each side.
        /// </summary>
        internal static Image<Rgba32> incbri(Image<Rgba32> image, int padding)
        {
            return image.Clone(context => context.Resize(new ResizeOptions()
            {
                Mode = ResizeMode.BoxPad,
                Size = new SixLabors.ImageSharp.Size(image.Width + padding, image.Height + padding),
                PadColor = SixLabors.ImageSharp.Color.White
            }));
        }
        
        /// <summary>
        /// Decodes every directory (page) of a TIFF byte array into a separate image. Any failure,
        /// including the explicit read failure below, is wrapped in a new exception with the
        /// original as inner.
        /// </summary>
        internal static List<Image<Rgba32>> incbrj(byte[] data)
        {
            try
            {
                List<Image<Rgba32>> result = new List<Image<Rgba32>>();
                MemoryStream stream = new MemoryStream(data);
                using (Tiff tiff = Tiff.ClientOpen(cntiij.hvdwhf(35482), cntiij.hvdwhf(36223), stream, new TiffStream()))
                {
                    // Directories are walked by index with short counters, each one selected with
                    // SetDirectory before its size fields are read.
                    for (short count = tiff.NumberOfDirectories(), directory = (short)cntiik.hvdwhi(1); directory < count; directory = (short)(directory + cntiik.hvdwhi(0)))
                    {
                        tiff.SetDirectory(directory);
                        int width = tiff.GetField(TiffTag.IMAGEWIDTH)[cntiik.hvdwhi(1)].ToInt();
                        int height = tiff.GetField(TiffTag.IMAGELENGTH)[cntiik.hvdwhi(1)].ToInt();
                        int[] raster = new int[height * width];
                        // LibTiff fills the raster as packed ints with top-left origin, so rows
                        // map straight onto the image without flipping.
                        if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                        {
                            throw new Exception(cntiij.hvdwhf(36098));
                        }
                        // The working image is disposed at the end of each page, so a clone is
                        // what goes into the result list.
                        using (var image = new Image<Rgba32>(width, height))
                        {
                            image.ProcessPixelRows(delegate (PixelAccessor<Rgba32> accessor)
                            {
                                for (int row = cntiik.hvdwhi(1); row < accessor.Height; row += cntiik.hvdwhi(0))
                                {
                                    int offset = row * image.Width;
                                    System.Span<Rgba32> span = accessor.GetRowSpan(row);
                                    for (int column = cntiik.hvdwhi(1); column < span.Length; column += cntiik.hvdwhi(0))
                                    {
                                        ref Rgba32 pixel = ref span[column];
                                        int value = raster[offset++];
                                        // Each packed value is split into its four channels by
                                        // shifting and masking with constants.
                                        pixel.R = (byte)(value & cntiik.hvdwhi(19));
                                        pixel.G = (byte)((value >> cntiik.hvdwhi(20)) & cntiik.hvdwhi(19));
                                        pixel.B = (byte)((value >> cntiik.hvdwhi(21)) & cntiik.hvdwhi(19));
                                        pixel.A = (byte)((value >> cntiik.hvdwhi(22)) & cntiik.hvdwhi(19));
                                    }
                                }
                            });
                            result.Add(image.Clone());
                        }
                    }
                }
                return result;
            }
            catch (DllNotFoundException ex)
            {
                throw new DllNotFoundException(cntiij.hvdwhf(36120), ex);
            }
            catch (Exception ex)
            {
                throw new Exception(cntiij.hvdwhf(36298), ex);
            }
        }
        
        /// <summary>
        /// Returns one element of the sorted values at an index derived from the count; List.Sort
        /// uses the default comparer, so T must be comparable.
        /// </summary>
        private static T Median<T>(this IEnumerable<T> values)
        {
            // The index is the ceiling of the count, less a constant, divided by another constant.
            int index = (int)Math.Ceiling((values.Count() - cntiik.hvdwhi(0)) / cntiik.hvdwhl(6));
            if (index >= cntiik.hvdwhi(1))
            {
                List<T> sorted = values.ToList();
                sorted.Sort();
                return sorted[index];
            }
            // When the computed index is below the constant, default(T) is returned instead of an
            // element.
            return default(T);
        }
        
        /// <summary>
        /// Always throws DrabeRelCodeFileException; the message depends on which of fileName and
        /// error is present, and a file name takes priority over the source type.
        /// </summary>
        private static void ThrowFileException(object source, Exception error = null, string fileName = null)
        {
            if (!string.IsNullOrEmpty(fileName) && error != null)
            {
                throw new DrabeRelCodeFileException(string.Format(cntiij.hvdwhf(36275), fileName, error.Message));
            }
            else if(!string.IsNullOrEmpty(fileName))
            {
                throw new DrabeRelCodeFileException(string.Format(cntiij.hvdwhf(35910), fileName));
            }
            if (error != null)
            {
                throw new DrabeRelCodeFileException(string.Format(cntiij.hvdwhf(35862), source.GetType(), error.Message));
            }
            else
            {
                throw new DrabeRelCodeFileException(string.Format(cntiij.hvdwhf(36014), source.GetType()));
            }
        }
        
        /// <summary>
        /// Splits a multi-frame image into single-frame images by cloning each frame. Otherwise it
        /// returns a list holding the input itself, not a copy, so that element shares ownership
        /// with the caller.
        /// </summary>
        private static List<Image<Rgba32>> SplitFrames(Image<Rgba32> image)
        {
            List<Image<Rgba32>> frames = new List<Image<Rgba32>>();
            if (image.Frames.Count > cntiik.hvdwhi(0))
            {
                for (int index = cntiik.hvdwhi(1); index < image.Frames.Count; index += cntiik.hvdwhi(0))
                {
                    frames.Add(image.Frames.CloneFrame(index));
                }
            }
            else
            {
                frames.Add(image);
            }
            return frames;
        }
    }
}

/*
 * Converts ImageSharp Rgba32 images into raw forms: an unmanaged copy of the pixels with two
 * channels swapped, a row stride, a flat array of alpha bytes, and BMP-encoded bytes.
 * ToBgraPointer copies the pixels into a managed array, swaps channels in place with
 * SwapRedAndBlue, then copies the array into unmanaged memory that the caller must release. The
 * other helpers each read the image on their own and share no state.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.PixelFormats;

namespace Iron.BarCode.Extensions
{
    internal static class BitmapExtensions
    {
        /// <summary>
        /// Row length is the buffer size divided by height, so height must be non-zero. Padding at
        /// the end of a row is skipped: only width*bytesPerPixel bytes per row are visited, one
        /// pixel at a time. Within each pixel, the first byte is exchanged with a byte a fixed
        /// offset further on.
        /// </summary>
        internal static void SwapRedAndBlue(byte[] pixels, int width, int height, int bytesPerPixel = 4)
        {
            int rowLength = pixels.Length / height;
            for (int row = psscfa.kwbmit(1); row < height; row += psscfa.kwbmit(0))
            {
                int rowStart = rowLength * row;
                for (int rowEnd = rowStart + width * bytesPerPixel, offset = rowStart; offset < rowEnd; offset += bytesPerPixel)
                {
                    unchecked
                    {
                        ref byte first = ref pixels[offset];
                        ref byte third = ref pixels[offset + psscfa.kwbmit(2)];
                        // Both bytes are read into locals before either ref is written, so the
                        // second write still sees the original value.
                        byte thirdValue = pixels[offset + psscfa.kwbmit(2)];
                        byte firstValue = pixels[offset];
                        first = thirdValue;
                        third = firstValue;
                    }
                }
            }
        }
        
        internal static nint ToBgraPointer(this Image<Rgba32> image)
        {
            // Rgba32 is four bytes, so a 10x5 image gives a 200-byte buffer with no row padding.
            // SwapRedAndBlue therefore derives a row length of exactly width*4.
            var pixels = new byte[((Image)image).Width * ((Image)image).Height * Unsafe.SizeOf<Rgba32>()];
            image.CopyPixelDataTo(pixels);
            SwapRedAndBlue(pixels, ((Image)image).Width, ((Image) image).Height, psscfa.kwbmit(3));
            // Nothing here frees this block; the caller owns it and must release it with
            // Marshal.FreeHGlobal.
            var pointer = Marshal.AllocHGlobal(pixels.Length);
            Marshal.Copy(pixels, psscfa.kwbmit(1), pointer, pixels.Length);
            return pointer;
        }
        
        internal static int GetStride(this Image<Rgba32> image)
            => psscfa.kwbmit(3) * ((((Image)image).Width * ((Image)image).PixelType.BitsPerPixel + psscfa.kwbmit(16)) / psscfa.kwbmit(17));

        internal static byte[] GetAlphaValues(this Image<Rgba32> image)
        {
            var alphaValues = new List<byte>(((Image) image).Width * ((Image) image).Height);
            var rgbaImage = (image as Image<Rgba32>) ?? ((Image)image).CloneAs<Rgba32>();
            // The using receives null when no clone was made, so only a clone is disposed and the
            // caller's image is left open.
            using (ReferenceEquals(rgbaImage, image) ? null : rgbaImage)
            {
                // Values are appended row by row, left to right, so the alpha of pixel (x, y) ends
                // up at index y*width+x.
                rgbaImage.ProcessPixelRows(accessor =>
                {
                    for (var y = psscfa.kwbmit(1); y < accessor.Height; y += psscfa.kwbmit(0))
                    {
                        var row = accessor.GetRowSpan(y);

                        for (var x = psscfa.kwbmit(1); x < row.Length; x += psscfa.kwbmit(0))
                        {
                            var pixel = row[x];
                            alphaValues.Add(pixel.A);
                        }
                    }
                });

                return alphaValues.ToArray();
            }
        }
        
        /// <summary>
        /// Encodes with default BmpEncoder settings and returns a copy of the stream's bytes, so
        /// the returned array outlives the disposed stream.
        /// </summary>
        internal static byte[] ToBmpBytes(this Image<Rgba32> image)
        {
            using (var stream = new MemoryStream())
            {
                ((Image) image).Save(stream, new BmpEncoder());
                return stream.ToArray();
            }
        }
    }
}

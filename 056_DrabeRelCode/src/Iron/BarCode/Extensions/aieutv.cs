/*
 * Converts an ImageSharp RGBA image into other forms: unmanaged pixel memory with red and blue
 * swapped, a row stride rounded to four bytes, a per-pixel alpha array, and BMP file bytes. fuhhds
 * builds the unmanaged copy in three steps: it copies the pixels into a managed array, swaps the
 * channels in place with fuhhdr, then copies the result into memory from Marshal.AllocHGlobal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Image = SixLabors.ImageSharp.Image;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.PixelFormats;

namespace Iron.BarCode.Extensions
{
    internal static class aieutv
    {
        /// <summary>
        /// Swaps the first and third byte of every pixel, turning RGBA into BGRA. The stride is
        /// buffer.Length / height, so any bytes past width * bytesPerPixel in a row are left alone,
        /// and height must be non-zero.
        /// </summary>
        internal static void fuhhdr(byte[] buffer, int width, int height, int bytesPerPixel = 4)
        {
            var strideWidth = buffer.Length / height;
            for (var i = 0; i < height; i++)
            {
                var start = strideWidth * i;
                var end = start + width * bytesPerPixel;
                for (var j = start; j < end; j += bytesPerPixel)
                {
                    ref byte temp = ref buffer[j];
                    ref byte byte2 = ref buffer[j + 2];
                    // Both bytes are read into locals before either ref is written, so the swap
                    // keeps the original values.
                    byte row = buffer[j + 2];
                    byte row2 = buffer[j];

                    temp = row;
                    byte2 = row2;
                }
            }
        }

        internal static IntPtr fuhhds(this Image<Rgba32> image)
        {
            // The buffer has no row padding: a 3 by 2 image gives 24 bytes, so fuhhdr computes a
            // stride of 12.
            var buffer = new byte[image.Width * image.Height * Unsafe.SizeOf<Rgba32>()];
            image.CopyPixelDataTo(buffer);
            fuhhdr(buffer, image.Width, image.Height, 4);
            var unmanagedPointer = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, unmanagedPointer, buffer.Length);
            // The caller owns this memory and must release it with Marshal.FreeHGlobal.
            return unmanagedPointer;
        }

        internal static int fuhhdt(this Image<Rgba32> image)
        {
            // This is the bits per row rounded up to a multiple of 32, expressed in bytes: width 3
            // at 32 bits gives (96 + 31) / 32 = 3, times 4 = 12.
            return 4 * ((image.Width * image.PixelType.BitsPerPixel + 31) / 32);
        }
        
        /// <summary>
        /// Returns one alpha byte per pixel, in row order from top to bottom. Source is a copy of
        /// the caller's image, so the using block disposes only the copy.
        /// </summary>
        internal static byte[] fuhhdu(this Image<Rgba32> image)
        {
            var pixels = new List<byte>(image.Width * image.Height);
            using (var source = image.CloneAs<Rgba32>())
            {
                source.ProcessPixelRows(accessor =>
                {
                    for (var y = 0; y < accessor.Height; y++)
                    {
                        var pixelSpan = accessor.GetRowSpan(y);
                        for (var x = 0; x < pixelSpan.Length; x++)
                        {
                            var px = pixelSpan[x];
                            pixels.Add(px.A);
                        }
                    }
                });
            }

            return pixels.ToArray();
        }

        internal static byte[] fuhhdv(this Image<Rgba32> image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, new BmpEncoder());
                return stream.ToArray();
            }
        }
    }
}

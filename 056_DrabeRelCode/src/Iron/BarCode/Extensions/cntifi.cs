/*
 * Pixel helpers for ImageSharp Rgba32 images. They swap two byte positions inside each pixel, hand
 * pixel data to unmanaged memory, compute a row length, and extract the alpha channel or a BMP
 * encoding. ycdoat copies the pixels to a managed buffer, runs ycdoas on that buffer and then
 * copies the result into an unmanaged block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.PixelFormats;

namespace Iron.BarCode.Extensions
{
    internal static class cntifi
    {
        /// <summary>
        /// Works in place. The row stride is pixels.Length / height, so padded rows are allowed,
        /// and only the first width * bytesPerPixel bytes of each row are touched. For example,
        /// with 4000 bytes, height 10, width 90 and 4 bytes per pixel, the stride is 400 and the
        /// last 40 bytes of each row are left alone. A height of 0 throws DivideByZeroException.
        /// </summary>
        internal static void ycdoas(byte[] pixels, int width, int height, int bytesPerPixel = 4)
        {
            int num = pixels.Length / height;
            for (int i = cntiik.hvdwhi(1); i < height; i += cntiik.hvdwhi(0))
            {
                int num2 = num * i;
                int num3 = num2 + width * bytesPerPixel;
                for (int j = num2; j < num3; j += bytesPerPixel)
                {
                    // Both bytes are read into locals before either is written, so the two
                    // positions exchange their values.
                    ref byte reference = ref pixels[j];
                    ref byte reference2 = ref pixels[j + cntiik.hvdwhi(2)];
                    byte b = pixels[j + cntiik.hvdwhi(2)];
                    byte b2 = pixels[j];
                    reference = b;
                    reference2 = b2;
                }
            }
        }

        /// <summary>
        /// The block comes from Marshal.AllocHGlobal and is not freed here, so the caller must
        /// release it with Marshal.FreeHGlobal.
        /// </summary>
        internal static nint ycdoat(this Image<Rgba32> image)
        {
            byte[] pixelBytes = new byte[image.Width * image.Height * Unsafe.SizeOf<Rgba32>()];
            image.CopyPixelDataTo(pixelBytes);
            ycdoas(pixelBytes, image.Width, image.Height, cntiik.hvdwhi(3));
            nint num = Marshal.AllocHGlobal(pixelBytes.Length);
            Marshal.Copy(pixelBytes, cntiik.hvdwhi(1), num, pixelBytes.Length);
            return num;
        }

        internal static int ycdoau(this Image<Rgba32> image)
        {
            return cntiik.hvdwhi(3) * ((image.Width * image.PixelType.BitsPerPixel + cntiik.hvdwhi(17)) / cntiik.hvdwhi(18));
        }

        /// <summary>
        /// Returns one alpha byte per pixel in row-major order. The bytes are read from a clone,
        /// which the using declaration disposes.
        /// </summary>
        internal static byte[] ycdoav(this Image<Rgba32> image)
        {
            List<byte> alphaValues = new List<byte>(image.Width * image.Height);
            using Image<Rgba32> source = image.CloneAs<Rgba32>();
            source.ProcessPixelRows(delegate(PixelAccessor<Rgba32> accessor)
            {
                for (int i = cntiik.hvdwhi(1); i < accessor.Height; i += cntiik.hvdwhi(0))
                {
                    Span<Rgba32> rowSpan = accessor.GetRowSpan(i);
                    for (int j = cntiik.hvdwhi(1); j < rowSpan.Length; j += cntiik.hvdwhi(0))
                    {
                        Rgba32 rgba = rowSpan[j];
                        alphaValues.Add(rgba.A);
                    }
                }
            });
            return alphaValues.ToArray();
        }

        internal static byte[] ycdoaw(this Image<Rgba32> image)
        {
            using MemoryStream memoryStream = new MemoryStream();
            // The whole image is encoded as BMP into memory, and the encoded file bytes are
            // returned.
            image.Save(memoryStream, new BmpEncoder());
            return memoryStream.ToArray();
        }
    }
}

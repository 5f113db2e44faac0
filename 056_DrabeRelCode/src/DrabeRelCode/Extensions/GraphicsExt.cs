using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal static class GraphicsExt
    {
        /// <summary>
        /// This extension will resize an image proportionally to fit the given frame.
        /// </summary>
        /// <param name="image">The image to resize.</param>
        /// <param name="width">Destination frame width.</param>
        /// <param name="height">Destination frame height.</param>
        /// <returns>Resized image</returns>
        public static Bitmap ResizeProportionally(this Bitmap image, int width, int height)
        {
            int nwidth = 0, nheight = 0;
            double factor = (double)width / image.Width;
            double factorHeight = (double)height / image.Height;
            double usedFactor = Math.Min(factor, factorHeight);

            nheight = (int)(image.Height * usedFactor);
            nwidth = (int)(image.Width * usedFactor);

            return new Bitmap(image, new Size(nwidth, nheight));
        }

        /// <summary>
        /// This extension scales both sides of an image by the same factor.
        /// </summary>
        public static Bitmap Scale(this Bitmap image, float dimens)
        {
            return new Bitmap(image, new Size((int)(image.Width * (dimens / 11)),
                (int)(image.Height * (dimens / 11))));
        }

        /// <summary>
        /// Gets the lambda that will return a stream holding the image.
        /// </summary>
        public static Func<Stream> GetStreamFactory(this System.Drawing.Image imageIn,
            System.Drawing.Imaging.ImageFormat formatIn)
        {
            MemoryStream stream;

            stream = new MemoryStream();
            imageIn.Save(stream, formatIn);
            stream.Position = 0;

            return () => stream;
        }

        /// <summary>
        /// Gets a stream holding the image.
        /// </summary>
        public static System.IO.Stream ToStream(this System.Drawing.Image imageIn, ImageFormat formatIn)
        {
            MemoryStream stream;

            stream = new System.IO.MemoryStream();
            imageIn.Save(stream, formatIn);
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Returns the raw pixel bytes of the bitmap.
        /// </summary>
        public static byte[] ToByteArray(this System.Drawing.Bitmap bitmap)
        {
            var bitmapData = bitmap.LockBits(new Rectangle(0, 0,
                bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);

            try
            {
                int length;
                byte[] pixels;
                byte[] result;

                length = bitmapData.Stride * bitmap.Height;
                pixels = new byte[length];
                result = pixels;

                System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0,
                    pixels, 0, length);

                return result;
            }
            finally
            {
                if (bitmapData != null)
                {
                    bitmap.UnlockBits(bitmapData);
                }
            }
        }
    }
}

/*
 * Bitmap helpers that resize by percentage, encode an image into a rewound in-memory stream, and
 * copy raw locked pixel bytes out of a bitmap.
 */
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
	internal static class kysxxa
    {
        public static Bitmap kfsiif(this Bitmap bitmap, float percent)
        {
            // Percent is on a 0 to 100 scale and sizes are truncated, so 50 on a 201x100 bitmap
            // gives 100x50.
            return new Bitmap(bitmap, new Size((int)(bitmap.Width * (percent / 100)), (int)(bitmap.Height * (percent / 100))));
        }

        public static Stream kfsiih(this Image image, ImageFormat format)
        {

            var stream = new MemoryStream();
            image.Save(stream, format);
            // Rewound so that callers read the encoded image from its start.
            stream.Position = 0;
            return stream;
        }

        public static byte[] kfsiii(this Bitmap bitmap)
        {
            BitmapData bitmapData = null;
            byte[] result;
            try
            {
                bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
                // The length includes each row's stride padding, so the array can be larger than
                // width times bytes per pixel, and the bytes stay in the bitmap's own pixel
                // format.
                int length = bitmapData.Stride * bitmap.Height;

                byte[] bytes = new byte[length];
                Marshal.Copy(bitmapData.Scan0, bytes, 0, length);

                result = bytes;
            }
            finally
            {
                if (bitmapData != null)
                    bitmap.UnlockBits(bitmapData);
            }
            return result;

        }

        private sealed class StreamHolder
        {
            public MemoryStream stream;

            internal Stream GetStream()
            {
                return stream;
            }
        }
    }
}

/*
 * Extension helpers for GDI+ bitmaps: one resizes a bitmap by a percentage, and the other copies
 * the raw locked pixel buffer into a byte array.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal static class BitmapEx
    {
        public static Bitmap ScaleByPercent(this Bitmap imgPhoto, float Percent)
        {
            // Each side is scaled and then truncated by the int cast, so 50 on a 201x100 image
            // gives 100x50.
            return new Bitmap(imgPhoto, new Size((int)(imgPhoto.Width * (Percent / 100f)), (int)(imgPhoto.Height * (Percent / 100f))));
        }
        
        public static byte[] ToBitArray(this Bitmap bmp)
        {
            BitmapData bmpdata = null;
            var numbytes = 0;
            try
            {
                bmpdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);

                var ptr = bmpdata.Scan0;
                // Stride includes row padding, so the copy holds Stride×Height bytes in the
                // bitmap's own pixel format.
                numbytes = bmpdata.Stride * bmp.Height;
                var rgbValues = new byte[numbytes];
                Marshal.Copy(ptr, rgbValues, 0, numbytes);
                var asciiValues = rgbValues;
                return asciiValues;
            }
            finally
            {
                // Unlock only if LockBits succeeded.
                if (bmpdata != null)
                {
                    bmp.UnlockBits(bmpdata);
                }
            }
        }
    }
}

#region

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

#endregion

namespace DrabeRelCode.Extensions
{
    internal static class Bitmap_Ext
    {
        /// <summary>
        ///     Scaling bitmap function that maintains resolution
        /// </summary>
        /// <param name="image">The image that is to be scaled</param>
        /// <param name="resizeFactor">the amount you would like to scale the size by</param>
        public static Bitmap CustomResize(this Bitmap image, float resizeFactor)
        {
            return new Bitmap(image, new Size((int)(image.Width * (resizeFactor / 150)),
                (int)(image.Height * (resizeFactor / 150))));
        }

        /// <summary>
        ///     Pixel extraction from a bitmap method
        /// </summary>
        /// <param name="img">The image that you want to extract the pixels from</param>
        /// <returns>Byte array of the pixels</returns>
        public static byte[] SnatchPixels(this Bitmap img)
        {
            byte[] picByte = null;
            BitmapData bmpData = null;
            try
            {
                bmpData = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), ImageLockMode.ReadOnly, img.PixelFormat);
                var number_of_bytes = bmpData.Stride * img.Height;
                picByte = new byte[number_of_bytes];

                Marshal.Copy(bmpData.Scan0, picByte, 0, number_of_bytes);
            }
            finally
            {
                if (bmpData != null)
                    img.UnlockBits(bmpData);
            }

            return picByte;
        }
    }
}

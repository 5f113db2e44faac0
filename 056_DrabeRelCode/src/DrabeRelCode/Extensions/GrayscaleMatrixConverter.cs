/*
 * Converts between a float intensity array indexed [row, column] and a one-byte-per-pixel bitmap
 * by walking locked pixel memory with a raw pointer. ToBitmap scales each value by a shared factor
 * and writes it, and the read path divides by that same factor, so values round-trip up to byte
 * truncation. FromBitmap locks the whole bitmap, passes the data through FromBitmapData to
 * FromBitmapView, and unlocks it afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    internal sealed class GrayscaleMatrixConverter
    {
        private GrayscaleMatrixConverter()
        {
        }

        public static unsafe Bitmap ToBitmap(float[,] intensities)
        {
            int width = intensities.GetLength(wcrmye.sqfrgc(2));
            int height = intensities.GetLength(wcrmye.sqfrgc(3));
            Bitmap bitmap = wcrhzl.sgnwyt(width, height);
            BitmapData data = bitmap.LockBits(new Rectangle(wcrmye.sqfrgc(3), wcrmye.sqfrgc(3), width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            IntPtr scan0 = data.Scan0;
            byte* pixel = (byte*)scan0.ToPointer();
            // Stride can be larger than the row's pixel bytes, so the leftover per row is skipped
            // after each row.
            int padding = data.Stride - width;
            for (int row = wcrmye.sqfrgc(3); row < height; row += wcrmye.sqfrgc(2))
            {
                for (int column = wcrmye.sqfrgc(3); column < width; column += wcrmye.sqfrgc(2))
                {
                    *pixel = (byte)(intensities[row, column] * wcrmye.sqfrge(0));
                    pixel += wcrmye.sqfrgc(2);
                }
                pixel += padding;
            }
            // Unlocking before returning lets callers use the bitmap normally.
            bitmap.UnlockBits(data);
            return bitmap;
        }

        public static float[,] FromBitmap(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(wcrmye.sqfrgc(3), wcrmye.sqfrgc(3), bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            float[,] intensities = FromBitmapData(data);
            bitmap.UnlockBits(data);
            return intensities;
        }

        /// <summary>
        /// The caller must keep the data locked until this returns, because the view reads its
        /// memory directly.
        /// </summary>
        public static float[,] FromBitmapData(BitmapData data)
        {
            return FromBitmapView(new wcrhxb(data));
        }

        public static unsafe float[,] FromBitmapView(wcrhxb view)
        {
            PixelFormat format = view.njqegh;
            // Any other pixel format throws, so the loops below can assume one byte per pixel.
            if ((int)format != wcrmye.sqfrgc(7))
            {
                throw new wcrhzz(wcrmyh.sqfrgm("", 59450));
            }
            int width = view.njqege;
            int height = view.njqegf;
            IntPtr scan0 = view.njqegd;
            byte* pixel = (byte*)scan0.ToPointer();
            int padding = view.njqegg - width;
            float[,] intensities = new float[height, width];
            for (int row = wcrmye.sqfrgc(3); row < height; row += wcrmye.sqfrgc(2))
            {
                for (int column = wcrmye.sqfrgc(3); column < width; column += wcrmye.sqfrgc(2))
                {
                    intensities[row, column] = *pixel / wcrmye.sqfrge(0);
                    pixel += wcrmye.sqfrgc(2);
                }
                pixel += padding;
            }
            return intensities;
        }
    }
}

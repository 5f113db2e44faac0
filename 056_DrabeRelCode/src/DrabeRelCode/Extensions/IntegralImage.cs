/*
 * Builds a summed-area table from an image of one required pixel format, reading one byte per
 * pixel, then answers rectangle sums, means and Haar-like differences by combining four table
 * corners. Checked methods clamp coordinates to the image and return early for rectangles outside
 * it. Unchecked variants index the table directly, so callers must keep coordinates inside it.
 */
#pragma warning disable CS0618
#pragma warning disable CS0672
#pragma warning disable CS0675
#pragma warning disable CS1030

#pragma warning disable CS0414
#pragma warning disable CS1591
using System;

namespace DrabeRelCode.Extensions
{
   internal sealed class IntegralImage
   {
      /// <summary>
      /// Each entry holds the sum of all pixels above and to the left of it. The table is allocated
      /// larger than the image by a constant, so corner lookups at the edges stay in range.
      /// </summary>
      protected uint[,] sums;
      private int width;
      private int height;

      public int Width => width;

      public int Height => height;

      public uint[,] Sums => sums;

      protected IntegralImage(int width, int height)
      {
         this.width = width;
         this.height = height;
         sums = new uint[height + kytdkl.bpqynq(2), width + kytdkl.bpqynq(2)];
      }

      public static IntegralImage FromBitmap(System.Drawing.Bitmap bitmap)
      {
         // Only one pixel format is accepted, since FromImageData reads exactly one byte per
         // pixel.
         if ((int)bitmap.PixelFormat != kytdkl.bpqynq(7))
         {
            throw new kytbvr(kytdko.bpqyoa("", 61298));
         }
         // The bitmap stays locked until the table is built, because FromImageData reads its pixel
         // memory through a raw pointer.
         System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(kytdkl.bpqynq(3), kytdkl.bpqynq(3), bitmap.Width, bitmap.Height), (System.Drawing.Imaging.ImageLockMode)kytdkl.bpqynq(2), (System.Drawing.Imaging.PixelFormat)kytdkl.bpqynq(7));
         IntegralImage result = FromBitmapData(data);
         bitmap.UnlockBits(data);
         return result;
      }

      public static IntegralImage FromBitmapData(System.Drawing.Imaging.BitmapData data)
      {
         return FromImageData(new kytbwa(data));
      }

      public unsafe static IntegralImage FromImageData(kytbwa image)
      {
         if ((int)image.huinqg != kytdkl.bpqynq(7))
         {
            throw new ArgumentException(kytdko.bpqyoa("", 63011));
         }
         int imageWidth = image.huinqd;
         int imageHeight = image.huinqe;
         IntegralImage result = new IntegralImage(imageWidth, imageHeight);
         uint[,] table = result.sums;
         IntPtr scan0 = image.huinqc;
         byte* src = (byte*)scan0.ToPointer();
         int rowPadding = image.huinqf - imageWidth;
         // Each entry is this row's running sum up to x plus the entry directly above it, which
         // gives the sum of the rectangle from the table origin. The x increment sits in the body,
         // while the pointer advances in the loop header.
         for (int y = kytdkl.bpqynq(2); y <= imageHeight; y += kytdkl.bpqynq(2))
         {
            uint rowSum = (uint)kytdkl.bpqynq(3);
            for (int x = kytdkl.bpqynq(2); x <= imageWidth; src += kytdkl.bpqynq(2))
            {
               rowSum += *src;
               table[y, x] = rowSum + table[y - kytdkl.bpqynq(2), x];
               x += kytdkl.bpqynq(2);
            }
            // Skips the bytes between the end of one pixel row and the start of the next, taken as
            // image.huinqf minus the width.
            src += rowPadding;
         }
         return result;
      }

      public uint GetSum(int x1, int y1, int x2, int y2)
      {
         // Rectangles lying wholly outside the image return early without touching the table.
         if (x2 < kytdkl.bpqynq(3) || y2 < kytdkl.bpqynq(3) || x1 >= width || y1 >= height)
         {
            return (uint)kytdkl.bpqynq(3);
         }
         if (x1 < kytdkl.bpqynq(3))
         {
            x1 = kytdkl.bpqynq(3);
         }
         if (y1 < kytdkl.bpqynq(3))
         {
            y1 = kytdkl.bpqynq(3);
         }
         // x2 and y2 are offset into table coordinates and clamped to width and height, so a
         // rectangle overlapping an edge sums only its in-image part.
         x2 += kytdkl.bpqynq(2);
         y2 += kytdkl.bpqynq(2);
         if (x2 > width)
         {
            x2 = width;
         }
         if (y2 > height)
         {
            y2 = height;
         }
         // The uint additions and subtractions wrap around, so intermediate underflow cancels and
         // the result is exact whenever the true sum fits in a uint.
         return sums[y2, x2] + sums[y1, x1] - sums[y2, x1] - sums[y1, x2];
      }

      public int GetHorizontalHaar(int x, int y, int radius)
      {
         int top = y - radius;
         int bottom = y + radius - kytdkl.bpqynq(2);
         // Sum of the box from x rightward minus the box to its left, both over the same rows. The
         // wrapped uint difference cast to int yields a signed value.
         uint right = GetSum(x, top, x + radius - kytdkl.bpqynq(2), bottom);
         uint left = GetSum(x - radius, top, x - kytdkl.bpqynq(2), bottom);
         return (int)(right - left);
      }

      public int GetVerticalHaar(int x, int y, int radius)
      {
         int left = x - radius;
         int right = x + radius - kytdkl.bpqynq(2);
         // Same pattern vertically, taking the box from y downward minus the box above, but both
         // sums are converted to float before subtracting.
         float bottom = (float)GetSum(left, y, right, y + radius - kytdkl.bpqynq(2));
         float top = (float)GetSum(left, y - radius, right, y - kytdkl.bpqynq(2));
         return (int)(bottom - top);
      }

      public uint GetSumUnchecked(int x1, int y1, int x2, int y2)
      {
         // Without bounds checks, coordinates outside the table throw IndexOutOfRangeException.
         x2 += kytdkl.bpqynq(2);
         y2 += kytdkl.bpqynq(2);
         return sums[y2, x2] + sums[y1, x1] - sums[y2, x1] - sums[y1, x2];
      }

      public uint GetSquareSum(int x, int y, int radius)
      {
         return GetSum(x - radius, y - radius, x + radius, y + radius);
      }

      public uint GetSquareSumUnchecked(int x, int y, int radius)
      {
         return GetSumUnchecked(x - radius, y - radius, x + radius, y + radius);
      }

      public float GetMean(int x1, int y1, int x2, int y2)
      {
         if (x2 < kytdkl.bpqynq(3) || y2 < kytdkl.bpqynq(3) || x1 >= width || y1 >= height)
         {
            // Returns a fixed fallback value instead of dividing when the rectangle lies outside
            // the image.
            return kytdkl.bpqyns(10);
         }
         if (x1 < kytdkl.bpqynq(3))
         {
            x1 = kytdkl.bpqynq(3);
         }
         if (y1 < kytdkl.bpqynq(3))
         {
            y1 = kytdkl.bpqynq(3);
         }
         x2 += kytdkl.bpqynq(2);
         y2 += kytdkl.bpqynq(2);
         if (x2 > width)
         {
            x2 = width;
         }
         if (y2 > height)
         {
            y2 = height;
         }
         // Divides the clamped box sum by the clamped area, so edge rectangles average only their
         // in-image pixels.
         return (float)((double)(sums[y2, x2] + sums[y1, x1] - sums[y2, x1] - sums[y1, x2]) / (double)((x2 - x1) * (y2 - y1)));
      }

      public float GetMeanUnchecked(int x1, int y1, int x2, int y2)
      {
         x2 += kytdkl.bpqynq(2);
         y2 += kytdkl.bpqynq(2);
         return (float)((double)(sums[y2, x2] + sums[y1, x1] - sums[y2, x1] - sums[y1, x2]) / (double)((x2 - x1) * (y2 - y1)));
      }

      public float GetSquareMean(int x, int y, int radius)
      {
         return GetMean(x - radius, y - radius, x + radius, y + radius);
      }

      public float GetSquareMeanUnchecked(int x, int y, int radius)
      {
         return GetMeanUnchecked(x - radius, y - radius, x + radius, y + radius);
      }
   }
}

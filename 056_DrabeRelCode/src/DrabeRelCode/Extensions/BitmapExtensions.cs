using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    internal static class BitmapExtensions
    {
        internal static bool ImageHasMultipleFrames(System.Drawing.Bitmap bitmap)
        {
            try
            {
                if (bitmap.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page) > 1)
                {
                    return true;
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                var dimension = new System.Drawing.Imaging.FrameDimension(bitmap.FrameDimensionsList[0]);
                return bitmap.GetFrameCount(dimension) > 1;
            }
            catch
            {
                // ignored
            }

            return false;
        }

        // This method is used to retrieve all pages of a barcode image.
        internal static List<System.Drawing.Image> GetAllPages(System.Drawing.Bitmap bitmap)
        {
            var images = new List<System.Drawing.Image>();
            var usePageDimension = true;
            var dimension = new System.Drawing.Imaging.FrameDimension(System.Drawing.Imaging.FrameDimension.Page
                .Guid);

            // When the image has multiple frames, get values from the Page dimension
            var frameCount = 0;
            try
            {
                frameCount = bitmap.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            }
            catch
            {
                // ignored
            }

            if (frameCount == 0)
            {
                // Otherwise, get values from the first dimension of the image
                dimension = new System.Drawing.Imaging.FrameDimension(bitmap.FrameDimensionsList[0]);
                frameCount = bitmap.GetFrameCount(dimension);
                usePageDimension = false;
            }

            for (var i = 0; i < frameCount; i++)
            {
                var ms = new System.IO.MemoryStream();
                
                // Set the active frame of the image
                if (usePageDimension)
                {
                    bitmap.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);
                }
                else
                {
                    bitmap.SelectActiveFrame(dimension, i);
                }

                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                // The page image reads from this stream for its lifetime, so it stays open.
                images.Add(System.Drawing.Image.FromStream(ms, true, true));
            }

            return images;
        }
    }
}

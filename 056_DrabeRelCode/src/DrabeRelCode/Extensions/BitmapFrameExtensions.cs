/*
 * Tells whether a bitmap holds more than one page frame. Any exception from the frame query is
 * swallowed and read as a single frame.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    internal static class BitmapFrameExtensions
    {
        internal static bool IsMultiFrame(Bitmap bitmap)
        {
            try
            {
                if (bitmap.GetFrameCount(FrameDimension.Page) > 1)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
    }
}

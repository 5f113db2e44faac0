/*
 * Adds an extension on RectangleF that returns its area as width times height.
 */
using SixLabors.ImageSharp;

namespace Iron.BarCode.Extensions
{
    internal static class RectangleFExtensions
    {
        public static float Area(this RectangleF bounds)
        {
            return bounds.Width * bounds.Height;
        }
    }
}

/*
 * Creates a SolidBrush from a color string parsed by ColorConverter, such as "#FF8800" or a color
 * name; the caller owns and disposes the brush.
 */
namespace Obbenix.Fa.Client.Views.Common.Helpers
{
    public static class SolidBrushHelper
    {
        public static SolidBrush CreateFromHex(string hex)
        {
            var converter = new ColorConverter();
            var color = (Color?)converter.ConvertFromString(hex);
            if (!color.HasValue) {
                throw new Exception("Unknown hex color");
            }
            return new SolidBrush(color.Value);
        }
    }
}

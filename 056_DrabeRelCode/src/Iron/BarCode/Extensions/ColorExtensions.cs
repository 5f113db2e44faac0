using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Extends <see cref="Color"/> to add native support.
    /// </summary>
    internal static class ColorExtensions
    {
        /// <summary>
        /// Converts an IronSoftware.Drawing.Color to a <see cref="MarshalableColor"/>.
        /// </summary>
        internal static MarshalableColor ToMarshalable(this Color color)
        {
            // Each channel is cast to a byte; these casts are unchecked, so values outside 0-255
            // wrap around.
            return new MarshalableColor((byte)color.R, (byte)color.G, (byte)color.B, (byte)color.A);
        }
    }
}

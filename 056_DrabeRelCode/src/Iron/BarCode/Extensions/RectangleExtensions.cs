using System;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions {
/// <summary>
    /// Extension methods for IronSoftware.Drawing.Rectangle 
    /// </summary>
    internal static class RectangleExtensions
    {
        /// <summary>
        /// Converts an IronSoftware.Drawing.Rectangle to a <see cref="MarshalableRectangle"/>.
        /// </summary>
        internal static MarshalableRectangle ToMarshalable(this Rectangle rectangle)
        {
            // A null rectangle gives a null result, which becomes IntPtr.Zero when converted.
            if (rectangle == null)
            {
                return null;
            }

            // Convert to pixels
            var convertToPx = rectangle?.ConvertTo(MeasurementUnits.Pixels, orrbkn.jcomog(10));
            // The values sent to native code are always in pixels, whatever unit the caller used.
            return new MarshalableRectangle(convertToPx.X, convertToPx.Y, convertToPx.Width, convertToPx.Height);
        }
    }
}

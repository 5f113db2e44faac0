using IronSoftware.Drawing;
using Font = IronSoftware.Drawing.Font;


namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// The class encapsulates the caption of the barcode
    /// </summary>
    internal class BarcodeCaption
    {
        /// <summary>
        /// The text of the caption
        /// </summary>
        internal string text { get; set; }
        /// <summary>
        /// The color of the caption text
        /// </summary>
        internal Color color { get; set; } = Color.Black;
        /// <summary>
        /// The font of the caption text
        /// </summary>
        internal Font font { get; set; }
        /// <summary>
        /// The additional information to add to the barcode
        /// </summary>
        internal string AdditionalText_BelowBarcode { get; set; }
        /// <summary>
        /// Sets the size in pixels of the barcode caption
        /// </summary>
        internal int Height { get; set; }
        /// <summary>
        /// Sets the margin of the caption in pixels
        /// </summary>
        internal int Margins { get; set; }
    }
}

using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A text label printed above or below a barcode.
    /// </summary>
    internal class BarcodeLabel
    {
        /// <summary>
        /// Text of the label.
        /// </summary>
        internal string Text;

        /// <summary>
        /// The font to use for the label
        /// </summary>
        internal Font Font;

        /// <summary>
        /// Caption of the label, stored apart from Text.
        /// </summary>
        internal string Caption;
        /// <summary>
        /// Margin values stored with the label.
        /// </summary>
        internal int MarginPix;
        internal int MarginSpacing;

        /// <summary>
        /// The font colour to use for the label
        /// </summary>
        internal Color FontColor = Color.Black;
    }
}

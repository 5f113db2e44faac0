using IronSoftware.Drawing;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Parameters for barcode annotations.
    /// </summary>
    internal class TextParameters
    {
        /// <summary>
        /// The text to be added as an annotation.
        /// </summary>
        internal string Text = null;

        /// <summary>
        /// Height of the text annotation.
        /// </summary>
        internal int Height = 0;

        /// <summary>
        /// Width of the text annotation.
        /// </summary>
        internal int Width = 0;

        /// <summary>
        /// Font of the text.
        /// </summary>
        internal Font TextFont = null;

        /// <summary>
        /// Color of the text.
        /// </summary>
        internal Color TextColor = Color.Black;

        /// <summary>
        /// Url for the hyperlink.
        /// </summary>
        internal string Url = null;
    }
}

using DrabeRelCode;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Used to specify the options to be used for Barcode Generation.
    /// </summary>
    internal class StandardBarcodeProperties
    {
        /// <summary>
        /// This floor on image size applies only to encodings for which IgnoreAspectRatio returns
        /// true.
        /// </summary>
        internal const int MinimumWidth = 250;
        internal const int MinimumHeight = 250;

        /// <summary>
        /// Backing field for Value. The setter also fills DisplayValue the first time a non-null
        /// value arrives.
        /// </summary>
        private string? _value;

        /// <summary>
        /// The text of the barcode; takes the first value assigned to <see cref="Value"/> unless set.
        /// </summary>
        internal string? DisplayValue;

        /// <summary>
        /// The value to use within the barcode. Either Value, or BinaryData should be set, but not both.
        /// </summary>
        internal string? Value
        {
            get => _value;
            set
            {
                _value = value;
                // DisplayValue is set only while it is still null. A later change to Value does
                // not replace it, and a null Value leaves it null so a later assignment can still
                // fill it.
                if (DisplayValue == null)
                {
                    DisplayValue = value;
                }
            }
        }

        /// <summary>
        /// Holds binary input as the alternative to Value.
        /// </summary>
        internal byte[]? BinaryData;
        /// <summary>
        /// The 250 defaults match the minimum size constants.
        /// </summary>
        internal int BarcodeHeight = 250;
        internal int BarcodeWidth = 250;
        internal int ImageWidth = 250;
        internal int ImageHeight = 250;
        /// <summary>
        /// Image state flags. They are not set in this code.
        /// </summary>
        internal bool ImageCloned;
        internal bool SpecifiedImageSizing;
        internal BarCodeAspectSide BarCodeAspectSide;
        internal BarcodeEncoding Encoding { get; set; }
        internal bool FlipImage { get; set; }
        internal BarcodeLabel? BottomLabel;
        internal BarcodeLabel? TopLabel;
        internal int MarginTop;
        internal int MarginRight;
        internal int MarginBottom;
        internal int MarginLeft;
        /// <summary>
        /// Null means no ECI mode was chosen by the caller.
        /// </summary>
        internal EciMode? EciMode;

        /// <summary>
        /// The error level of the barcode to generate
        /// </summary>
        internal int ErrorLevel = 10;

        /// <summary>
        /// Default colours are a white transparent colour and black for embossing.
        /// </summary>
        internal Color TransparentColor { get; set; } = Color.White;
        internal Color EmbossColor { get; set; } = Color.Black;

        /// <summary>
        /// Returns the barcode data with the Json Newtonsoft package.
        /// </summary>
        public override string ToString() => Newtonsoft.Json.JsonConvert.SerializeObject(this);

        /// <summary>
        /// Derives ImageWidth and ImageHeight from the requested barcode size.
        /// </summary>
        internal void UpdateHeightWidth_IfRequired()
        {
            // Encodings that keep their aspect ratio skip scaling and use the requested size as
            // given.
            if (BarcodeEncodingExtensions.IgnoreAspectRatio(Encoding))
            {
                // Scaling happens only when one side is below 250.
                if (BarcodeWidth < MinimumWidth || BarcodeHeight < MinimumHeight)
                {
                    // Scale the image so that its larger side reaches the minimum size.
                    double heightIncreaseDecreasePercentage = 1;

                    // When the sides are equal, or width is the larger, the scale factor comes
                    // from the width.
                    if (BarcodeWidth == BarcodeHeight ||
                        BarcodeWidth > BarcodeHeight)
                    {
                        // For example, 100 by 100 gives a factor of 2.5 and an image of 250 by
                        // 250.
                        heightIncreaseDecreasePercentage = (double)MinimumWidth / BarcodeWidth;
                    }
                    else if (BarcodeWidth < BarcodeHeight)
                    {
                        // For example, 100 by 200 gives a factor of 1.25 and an image of 125 by
                        // 250.
                        heightIncreaseDecreasePercentage = (double)MinimumHeight / BarcodeHeight;
                    }

                    // Casting to int truncates, so a fractional result is rounded down.
                    ImageWidth = (int)(heightIncreaseDecreasePercentage * BarcodeWidth);
                    ImageHeight = (int)(heightIncreaseDecreasePercentage * BarcodeHeight);
                    // Returning here keeps the scaled size from being overwritten by the defaults
                    // below.
                    return;
                }
            }

            // Use the default
            ImageWidth = BarcodeWidth;
            // Reached when no scaling applies. The image size then equals the requested barcode
            // size.
            ImageHeight = BarcodeHeight;
        }
    }
}

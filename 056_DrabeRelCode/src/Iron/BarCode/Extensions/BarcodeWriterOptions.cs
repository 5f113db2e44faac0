using DrabeRelCode;
using IronSoftware.Drawing;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Base class for options. It is not intended to use on its own
    /// </summary>
    internal class BarcodeWriterOptions
    {
        internal const int __Default_BarCode_Height_pixels = 250;
        internal const int __Default_BarCode_Width_pixels = 250;

        /// <summary>
        /// The height of the barcode drawing in pixels
        /// </summary>
        internal int height { get; set; } = cntiik.hvdwhi(8);
        /// <summary>
        /// The width of the barcode drawing in pixels
        /// </summary>
        internal int width { get; set; } = cntiik.hvdwhi(8);
        /// <summary>
        /// The actual height used in the final measure
        /// </summary>
        internal int actualHeight { get; set; } = cntiik.hvdwhi(8);
        /// <summary>
        /// The actual width used in the final measure
        /// </summary>
        internal int actualWidth { get; set; } = cntiik.hvdwhi(8);
        /// <summary>
        /// The value to be encoded in the barcode
        /// </summary>
        internal string value
        {
            get => _value;
            set
            {
                // Every assignment replaces the current value, but only the first non-null one is
                // kept in _originalValue, so later rewrites of value never change it.
                _value = value;
                if (_originalValue == null)
                {
                    _originalValue = value;
                }
            }
        }
        internal string _originalValue;
        internal byte[] binaryValue;
        internal int ImageMargins { get; set; } = cntiik.hvdwhi(9);
        /// <summary>
        /// The color of the barcode drawing
        /// </summary>
        internal Color BarCodeColor { get; set; } = Color.Black;
        /// <summary>
        /// The background color of the final image
        /// </summary>
        internal Color BarBackgroundColor { get; set; } = Color.White;
        private string _value;
        /// <summary>
        /// Set if the output height and width are forced.
        /// </summary>
        internal bool forceOversize { get; set; }

        /// <summary>
        /// The barcode <see cref="BarcodeEncoding"/>
        /// </summary>
        internal BarcodeEncoding codeType { get; set; }
        /// <summary>
        /// <see cref="BarCodeAspectSide"/>
        /// </summary>
        internal BarCodeAspectSide encodingSquare { get; set; }
        internal bool noDivisiblebyTwoWidth { get; set; }
        internal bool noDivisiblebyTwoHeight { get; set; }
        /// <summary>
        /// Caption on the barcode image
        /// </summary>
        internal BarcodeCaption caption { get; set; }
        /// <summary>
        /// Text above the barcode image
        /// </summary>
        internal BarcodeCaption captionAbove { get; set; }
        internal int barcodeMargins { get; set; }
        internal int quietZonesMargins { get; set; }
        internal int captionMargins { get; set; }
        internal int captionAboveMargins { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
        internal void updateActualSize()
        {
            // Only code types that cnthpx.gxqnkv accepts are rescaled; all others use the
            // requested size unchanged.
            if (cnthpx.gxqnkv(codeType))
            {
                // Rescaling applies only when either side is below the cntiik.hvdwhi(8) threshold;
                // otherwise the requested size is used as is.
                if (height < cntiik.hvdwhi(8) || width < cntiik.hvdwhi(8))
                {
                    double scaler = cntiik.hvdwhl(0);
                    // The larger side, or height when the sides are equal, is divided into the
                    // cntiik.hvdwhl(1) target, so that side lands on the target and the other
                    // keeps its ratio to it.
                    if (height == width || height > width)
                    {
                        scaler = cntiik.hvdwhl(1) / height;
                    }
                    else if (height < width)
                    {
                        scaler = cntiik.hvdwhl(1) / width;
                    }

                    // The casts to int truncate, so the shorter side can end up one pixel below
                    // the exact proportional value.
                    actualHeight = (int)(scaler * height);
                    actualWidth = (int)(scaler * width);
                }
                else
                {
                    actualHeight = height;
                    actualWidth = width;
                }
            }
            else
            {
                // For types that are not rescaled, the actual size always equals the requested
                // height and width.
                actualHeight = height;
                actualWidth = width;
            }
        }
    }
}

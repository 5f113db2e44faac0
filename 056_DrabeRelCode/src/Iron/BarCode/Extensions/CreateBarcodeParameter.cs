using System;
using System.Linq;
using DrabeRelCode;
using DrabeRelCode.DataMatrixWriter;
using DrabeRelCode.QRCodeWriter;
using IronSoftware.Drawing;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Creates a barcode generation parameter. Common variables are set here and can be passed along to other
    /// barcode-specific generation parameter classes.
    /// </summary>
    internal class CreateBarcodeParameter
    {
        /// <summary>
        /// The value to encode. Also sets <see cref="DisplayValue"/> when it has not been set yet.
        /// </summary>
        internal string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                // DisplayValue is filled only while it is still null. Once set, whether earlier by
                // hand or by the first Value, later changes to Value leave it as it is.
                if (DisplayValue == null)
                {
                    DisplayValue = value;
                }
            }
        }

        #region Backing Fields

        private string _value;

        #endregion

        internal string DisplayValue;

        internal byte[] BinaryValue;

        internal const int DefaultWidth = 250;

        internal const int DefaultHeight = 250;

        /// <summary>
        /// String version of the Class values. Useful for debugging.
        /// </summary>
        public override string ToString()
        {
            // Serialization goes through Newtonsoft.Json with default settings, so the text holds
            // only the members those settings pick up.
            var json = JsonConvert.SerializeObject(this);
            return json;
        }

        internal void CalculateOutputSize()
        {
            // The encoding check decides which of the two comparisons applies. The size
            // comparisons use the same constant that sets the default Width and Height. When the
            // condition is false, the requested size is copied unchanged.
            if (!dobtub.pujusf(Encoding)
                ? dobuln.cqlxap(1) != 0
                : Width < dobuln.cqlxap(8)
                    ? dobuln.cqlxap(0) != 0
                    : Height < dobuln.cqlxap(8))
            {
                // One of the two branches below always replaces the starting scale; a square size
                // takes the height branch when the constant flag skips the width branch.
                double scale = dobuln.cqlxas(0);
                // For a square size, the constant flag decides whether the width branch runs.
                // Otherwise the longer side is divided into the target, so that side lands on the
                // target and the aspect ratio is kept.
                if (Width == Height ? dobuln.cqlxap(0) != 0 : Width > Height)
                {
                    scale = dobuln.cqlxas(1) / Width;
                }
                else if (Width <= Height)
                {
                    scale = dobuln.cqlxas(1) / Height;
                }

                // The cast truncates toward zero, so a scaled side can end up one pixel short of
                // the exact product.
                this.OutputWidth = (int)(scale * Width);
                this.OutputHeight = (int)(scale * Height);
            }
            else
            {
                // No scaling is done here, so the output keeps exactly the requested width and
                // height.
                this.OutputWidth = Width;
                this.OutputHeight = Height;
            }
        }

        #region Checked

        /// <summary>
        /// Specifies the width that barcodes are resized to be.
        /// </summary>
        internal int Width = dobuln.cqlxap(8);

        /// <summary>
        /// Specifies the height that barcodes are resized to be.
        /// </summary>
        internal int Height = dobuln.cqlxap(8);

        /// <summary>
        /// Set the output width of an image file.
        /// </summary>
        internal int OutputWidth = dobuln.cqlxap(8);

        /// <summary>
        /// Set the output height of an image file.
        /// </summary>
        internal int OutputHeight = dobuln.cqlxap(8);

        /// <summary>
        /// The rotation of the barcode.
        /// </summary>
        internal double? Rotation = null;

        /// <summary>
        /// Nullable, so a caller can clear it. It starts from the same constant used for the
        /// HideText and square-size flags.
        /// </summary>
        internal double? Scale = (double)dobuln.cqlxap(0);

        internal int Resolution = dobuln.cqlxap(9);

        internal bool AutoRotate = dobuln.cqlxap(1) != 0;
        /// <summary>
        /// Set to true to generate a barcode with no text.
        /// </summary>
        internal bool HideText = dobuln.cqlxap(0) != 0;


        /// <summary>
        /// The aspect side is set by casting a constant to the enum.
        /// </summary>
        internal BarCodeAspectSide AspectSide = (BarCodeAspectSide)dobuln.cqlxap(1);

        internal BarcodeEncoding Encoding = default;
        internal Color ForegroundColor = Color.Black;

        internal bool UseAntialiasing = dobuln.cqlxap(1) != 0;

        internal Color BackgroundColor = Color.White;

        #endregion

        /// <summary>
        /// Annotation parameters for barcode data.
        /// </summary>
        internal TextParameters DataAnnotation;

        /// <summary>
        /// Annotation parameters for the barcode.
        /// </summary>
        internal TextParameters BarcodeAnnotation;

        /// <summary>
        /// The margins default to zero, and each side is set on its own.
        /// </summary>
        internal int MarginTop;
        internal int MarginRight;
        internal int MarginBottom;
        internal int MarginLeft;
    }

    /// <summary>
    /// Creates a QRCode barcode generation parameter. The Class inherits from the
    /// base class, CreateBarcodeParameter, which contains
    /// variables that set common barcode settings. QRCode-specific variables, such as the error correction level,
    /// are set in this class.
    /// </summary>
    internal class CreateQrCodeParameter : CreateBarcodeParameter
    {
        internal QrErrorCorrectionLevel ErrorCorrectionLevel = default;

        /// <summary>
        /// Null leaves the QR version unset.
        /// </summary>
        internal int? QrVersion = null;

        /// <summary>
        /// Null means no logo is added.
        /// </summary>
        internal QRCodeLogo Logo = null;
    }

    /// <summary>
    /// Class for Data Matrix barcode generation
    /// </summary>
    internal class CreateDataMatrixParameter : CreateBarcodeParameter
    {
        internal DataMatrixShape Shape = default;
    }

}

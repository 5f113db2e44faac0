using DrabeRelCode;
using static DrabeRelCode.QRCodeWriter;

namespace Iron.BarCode.Extensions
{

    /// <summary>
    /// QR Code Writing options
    /// </summary>
    internal class QrCodeWriterOptions : BarcodeWriterOptions
    {
        /// <summary>
        /// A value to set or read the level of correction for the barcode
        /// </summary>
        internal QrErrorCorrectionLevel errorCorrectionLevel { get; set; }

        /// <summary>
        /// A value to set the <see cref="QRCodeLogo"/> object use as a logo
        /// </summary>
        internal QRCodeLogo qrLogo { get; set; }
        /// <summary>
        /// A value to set the compression level for the gif file generated with QrCode Writer
        /// </summary>
        internal int? gifCompression { get; set; }
    }
}

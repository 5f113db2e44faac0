using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A list of properties and values used to specify QRCode generation options.
    /// </summary>
    internal class StandardQrCodeBarcodeProperties : StandardBarcodeProperties
    {
        /// <summary>
        /// The error correction level to use when encoding the QR Code
        /// </summary>
        internal QRCodeWriter.QrErrorCorrectionLevel ErrorCorrectionLevel;
        /// <summary>
        /// Null when no logo was requested.
        /// </summary>
        internal QRCodeLogo? QrCodeLogo;

        /// <summary>
        /// The version to be used when encoding a QRCode barcode
        /// </summary>
        internal int? QrVersion;
    }
}

using ZXing;
using ZXing.QrCode;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provider that supplies the barcode detector for the scanner template.
    /// </summary>
    internal sealed class BarcodeScannerProvider : BarcodeScannerTemplateProvider<BarcodeReader>, IBarcodeScannerProvider
    {
        /// <summary>
        /// Each call creates a new detector, so callers never share an instance.
        /// </summary>
        public IBarcodeDetector GetDetector()
        {
            return new BarcodeDetectorZXing();
        }
    }
}

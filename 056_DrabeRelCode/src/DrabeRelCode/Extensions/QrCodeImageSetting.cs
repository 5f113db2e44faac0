/*
 * Barcode settings extended with a logo image, an optional QR version and an error correction
 * level, dumped as JSON by ToString.
 */
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    internal class QrCodeImageSetting : BarcodeImageSetting
    {
        internal Image LogoImage;
        internal int? QrVersion;
        internal QRCodeWriter.QrErrorCorrectionLevel ErrorCorrection;

        public override string ToString()
        {
            return JsonHelper.Serialize(this);
        }
    }
}

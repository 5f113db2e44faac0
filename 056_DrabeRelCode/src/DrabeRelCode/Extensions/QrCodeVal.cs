/*
 * Holds a QR error correction level, an overlay image and an optional imgSizeCm, described as text
 * by ExtensionFormatter.
 */
namespace DrabeRelCode.Extensions
{
    internal class QrCodeVal : ExtensionOwner
    {
        internal QRCodeWriter.QrErrorCorrectionLevel erLevel;
        internal System.Drawing.Image overlayImage;
        /// <summary>
        /// Nullable, so it can hold no value at all.
        /// </summary>
        internal int? imgSizeCm;

        public override string ToString()
        {
            return ExtensionFormatter.Describe(this);
        }
    }
}

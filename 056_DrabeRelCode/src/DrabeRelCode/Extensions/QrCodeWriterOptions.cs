/*
 * Extends base writer options with QR error correction, a logo and optional size, formatted via a
 * shared formatter.
 */
namespace DrabeRelCode.Extensions
{
    internal class QrCodeWriterOptions : BarcodeWriterOptions
    {
        internal QRCodeWriter.QrErrorCorrectionLevel ErrorCorrectionLevel;
        internal System.Drawing.Image Logo;
        /// <summary>
        /// Nullable, so an unset size stays distinct from zero.
        /// </summary>
        internal int? Size;

        public override string ToString()
        {
            return WriterOptionsFormatter.Format(this);
        }
    }
}

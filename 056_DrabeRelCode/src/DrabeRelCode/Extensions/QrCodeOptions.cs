/*
 * QR-specific settings added on top of BarcodeOptions: an error correction level, an optional logo
 * image and a nullable version.
 */
using System;
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    internal class QrCodeOptions : BarcodeOptions
    {
        internal QRCodeWriter.QrErrorCorrectionLevel ErrorCorrectionLevel;

        internal Image Logo;

        internal int? Version;

        public override string ToString()
        {
            return shygcs.jwnjdw(this);
        }
    }
}

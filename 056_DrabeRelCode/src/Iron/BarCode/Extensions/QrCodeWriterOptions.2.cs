/*
 * Extends the shared writer options with QR-specific settings: error correction level, a logo and
 * an optional version.
 */
using Newtonsoft.Json;
using System;

namespace Iron.BarCode.Extensions
{
    internal class QrCodeWriterOptions : BarcodeWriterOptions
    {
        //The error correction level
        internal DrabeRelCode.QRCodeWriter.QrErrorCorrectionLevel ErrorCorrection;

        internal DrabeRelCode.QRCodeLogo Logo;

        internal int? Version;
    }
}

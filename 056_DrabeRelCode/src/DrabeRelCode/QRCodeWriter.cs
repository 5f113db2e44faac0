using System.ComponentModel;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Logger;
using System;
using System.IO;
using System.Reflection;

namespace DrabeRelCode
{
    /// <summary>
    /// Class responsible for handling QR Codes.
    /// </summary>
    public static class QRCodeWriter
    {
        #region Set QR code error correction level

        /// <summary>
        /// Enumerates the values that can be used to set the level of error correction capability in a QR Code.
        /// </summary>
        public enum QrErrorCorrectionLevel
        {
            /// <summary>
            /// Error correction capability of 7% of the code words.
            /// Minimal QR code size, best used in environments with low probability of damage or wear.
            /// </summary>
            Low = 1,

            /// <summary>
            /// Error correction capability of 15% of the code words.
            /// Small QR code size, best used in environments with slight wear or minor damage.
            /// </summary>
            Medium = 2,

            /// <summary>
            /// Error correction capability of 25% of the code words.
            /// Medium QR code size, best used for outdoor applications
            /// where weathering conditions are likely to be prevalent.
            /// </summary>
            High = 3,

            /// <summary>
            /// Error correction capability of 30% of the code words.
            /// Large QR code size, best used in places where there is a high likelihood of damage or wear.
            /// </summary>
            Highest = 4
        }

        #endregion

        #region QR Create methods

        #region String

        /// <summary>
        /// Creates a QR Code Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="errorCorrection">
        /// Specify the level of error correction for the QRCode to be generated.
        /// A higher error correction level will allow the QR code to correct more errors, allowing the QR code to be read even if it is damaged.
        /// A higher error correction level will increase the size of the QR code, increasing data storage and construction costs.
        /// Higher error correction is recommended, as it reduces the chance
        /// of missio nscan failures due to damaged QR codes.
        /// </param>
        /// <param name="qrVersion">
        /// Specify the version for the QRCode to be generated.
        /// If data is too long, increasing the version of the symbol to be generated will allow more data to be contained in the symbol.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// If a logo is to be added on top of the QR code image, increasing the version of the QR code to create will allow more data to be contained within the QR code, improving scan results.
        /// </param>
        /// <returns>GeneratedBarcode containing the QR Code</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static GeneratedBarcode CreateBarcode(
            string value,
            int size = 500,
            QrErrorCorrectionLevel errorCorrection = QrErrorCorrectionLevel.Highest,
            int qrVersion = 0
        ) => QrCodeGeneration(
            value: value,
            binaryData: null,
            qrCodeLogo: null,
            errorCorrection: errorCorrection,
            width: size,
            height: size,
            qrVersion: qrVersion,
            encoding: BarcodeEncoding.QRCode
        );

        /// <summary>
        /// Creates a QR Code Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="errorCorrection">
        /// Specify the level of error correction for the QRCode to be generated.
        /// A higher error correction level will allow the QR code to correct more errors, allowing the QR code to be read even if it is damaged.
        /// A higher error correction level will increase the size of the QR code, increasing data storage and construction costs.
        /// Higher error correction is recommended, as it reduces the chance
        /// of mission scan failures due to damaged QR codes.
        /// </param>
        /// <param name="qrVersion">
        /// Specify the version for the QRCode to be generated.
        /// If data is too long, increasing the version of the symbol to be generated will allow more data to be contained in the symbol.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// If a logo is to be added on top of the QR code image, increasing the version of the QR code to create will allow more data to be contained within the QR code, improving scan results.
        /// </param>
        /// <returns>GeneratedBarcode containing the QR Code Barcode</returns>
        public static GeneratedBarcode CreateQrCode(
            string value,
            int size = 500,
            QrErrorCorrectionLevel errorCorrection = QrErrorCorrectionLevel.Highest,
            int qrVersion = 0
        )
        {
            // Logged before generation. The hidden CreateBarcode overload calls QrCodeGeneration
            // directly, without this logging call.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, size, errorCorrection, qrVersion });
            // Encoding is left at its default, QRCode. Before use, qrVersion is clamped to the
            // range 0 to 40.
            return QrCodeGeneration(
                value: value,
                binaryData: null,
                qrCodeLogo: null,
                errorCorrection: errorCorrection,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }

        #endregion

        #region Byte Array

        /// <summary>
        /// Creates a Qr Code Barcode from memory
        /// </summary>
        /// <param name="binaryData">The data/byte code of the string to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="errorCorrection">
        /// Specify the level of error correction for the QRCode to be generated.
        /// A higher error correction level will allow the QR code to correct more errors, allowing the QR code to be read even if it is damaged.
        /// A higher error correction level will increase the size of the QR code, increasing data storage and construction costs.
        /// Higher error correction is recommended, as it reduces the chance
        /// of mission scan failures due to damaged QR codes.
        /// </param>
        /// <param name="qrVersion">
        /// Specify the version for the QRCode to be generated.
        /// If data is too long, increasing the version of the symbol to be generated will allow more data to be contained in the symbol.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// If a logo is to be added on top of the QR code image, increasing the version of the QR code to create will allow more data to be contained within the QR code, improving scan results.
        /// </param>
        /// <returns>GeneratedBarcode containing a QR Code Barcode created from a Byte Array</returns>
        public static GeneratedBarcode CreateQrCode(
            byte[] binaryData,
            int size = 500,
            QrErrorCorrectionLevel errorCorrection = QrErrorCorrectionLevel.Highest,
            int qrVersion = 0
        )
        {
            // The byte array is logged as passed.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, size, errorCorrection, qrVersion });
            // Binary input leaves Value null, so DisplayValue is not filled from it.
            return QrCodeGeneration(
                value: null,
                binaryData: binaryData,
                qrCodeLogo: null,
                errorCorrection: errorCorrection,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }

        #endregion

        #region Stream

        /// <summary>
        /// Creates a Qr Code Barcode from memory
        /// </summary>
        /// <param name="binaryDataStream">The data/byte code of the string to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="errorCorrection">
        /// Specify the level of error correction for the QRCode to be generated.
        /// A higher error correction level will allow the QR code to correct more errors, allowing the QR code to be read even if it is damaged.
        /// A higher error correction level will increase the size of the QR code, increasing data storage and construction costs.
        /// Higher error correction is recommended, as it reduces the chance
        /// of mission scan failures due to damaged QR codes.
        /// </param>
        /// <param name="qrVersion">
        /// Specify the version for the QRCode to be generated.
        /// If data is too long, increasing the version of the symbol to be generated will allow more data to be contained in the symbol.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// If a logo is to be added on top of the QR code image, increasing the version of the QR code to create will allow more data to be contained within the QR code, improving scan results.
        /// </param>
        /// <returns>GeneratedBarcode containing a QR Code Barcode created from a Stream</returns>
        public static GeneratedBarcode CreateQrCode(
            Stream binaryDataStream,
            int size = 500,
            QrErrorCorrectionLevel errorCorrection = QrErrorCorrectionLevel.Highest,
            int qrVersion = 0
        )
        {
            // The stream is logged before being read, so the log holds the stream object.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, size, errorCorrection, qrVersion });
            // The stream is read to its end from the current position and is left consumed for the
            // caller.
            return QrCodeGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                qrCodeLogo: null,
                errorCorrection: errorCorrection,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }

        #endregion

        #endregion

        #region QR Writer Methods With Logo

        #region String

        /// <summary>
        /// Creates a QR Code Barcode from string toCreate.
        /// The QR Code barcode created will be tagged with a logo at the
        /// centre of the image when exported to a file, locally or to a Stream.
        /// The tagged qrCode logo will not be present on a BarcodeResult.Image.
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="qrCodeLogo">The QRCode logo containing an image and custom height and width of the logo</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="qrVersion">
        /// If a logo is to be added on top of the QR code image,
        /// increasing the version of the QR code to create will allow more data
        /// to be contained within the QR code, improving scan results.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// When a Logo is added on top of the QR code image,
        /// a large qr version is required to ensure the QR code information isn't
        /// sufficiently reduced when correcting the QR code to incorporate the logo.
        /// </param>
        /// <returns>GeneratedBarcode containing the QR Code created from a String with a Logo</returns>
        public static GeneratedBarcode CreateQrCodeWithLogo(
            string value,
            QRCodeLogo qrCodeLogo,
            int size = 500,
            int qrVersion = default
        )
        {
            // The logo object is logged along with the data.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, qrCodeLogo, size, qrVersion });
            // Logo overloads always use the Highest error correction level, and the caller cannot
            // change it. qrVersion defaults to 0, which is treated as automatic.
            return QrCodeGeneration(
                value: value,
                binaryData: null,
                qrCodeLogo: qrCodeLogo,
                errorCorrection: QrErrorCorrectionLevel.Highest,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }
        #endregion

        #region ByteArray

        /// <summary>
        /// Creates a QR Code Barcode from a byte array.
        /// The QR Code barcode created will be tagged with a logo at the
        /// centre of the image when exported to a file, locally or to a Stream.
        /// The tagged qrCode logo will not be present on a BarcodeResult.Image.
        /// </summary>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="qrCodeLogo">The QRCode logo containing an image and custom height and width of the logo</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="qrVersion">
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// When a Logo is added on top of the QR code image,
        /// a large qr version is required to ensure the QR code information isn't
        /// sufficiently reduced when correcting the QR code to incorporate the logo.
        /// </param>
        /// <returns>GeneratedBarcode containing the QR Code created from a byte[] with a Logo</returns>
        public static GeneratedBarcode CreateQrCodeWithLogo(
            byte[] binaryData,
            QRCodeLogo qrCodeLogo,
            int size = 500,
            int qrVersion = default
        )
        {
            // Logged before generation, like the string overload with a logo.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, qrCodeLogo, size, qrVersion });
            // Error correction is forced to Highest here too, whatever else is passed.
            return QrCodeGeneration(
                value: null,
                binaryData: binaryData,
                qrCodeLogo: qrCodeLogo,
                errorCorrection: QrErrorCorrectionLevel.Highest,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }
        #endregion

        #region Stream

        /// <summary>
        /// Creates a QR Code Barcode from stream.
        /// The QR Code barcode created will be tagged with a logo at the
        /// centre of the image when exported to a file, locally or to a Stream.
        /// The tagged qrCode logo will not be present on a BarcodeResult.Image.
        /// </summary>
        /// <param name="binaryDataStream">The data/byte code of the string to encode into the barcode</param>
        /// <param name="qrCodeLogo">The QRCode logo containing an image and custom height and width of the logo</param>
        /// <param name="size">The size of the Barcode Image generated</param>
        /// <param name="qrVersion">
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// When a Logo is added on top of the QR code image,
        /// a large qr version is required to ensure the QR code information isn't
        /// sufficiently reduced when correcting the QR code to incorporate the logo.
        /// </param>
        /// <returns>GeneratedBarcode containing the QR Code Barcode created from Stream</returns>
        public static GeneratedBarcode CreateQrCodeWithLogo(
            Stream binaryDataStream,
            QRCodeLogo qrCodeLogo,
            int size = 500,
            int qrVersion = default
        )
        {
            // The stream is logged before ReadAllBytes consumes it.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, qrCodeLogo, size, qrVersion });
            // The stream is read in full, then handled exactly like the byte-array overload with a
            // logo.
            return QrCodeGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                qrCodeLogo: qrCodeLogo,
                errorCorrection: QrErrorCorrectionLevel.Highest,
                width: size,
                height: size,
                qrVersion: qrVersion);
        }
        #endregion
        #endregion

        #region Central Private Method

        /// <summary>
        /// Creates a QR Code Barcode
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="binaryData">The data/byte code of the string to encode into the barcode</param>
        /// <param name="qrCodeLogo">The QRCode logo containing an image and custom height and width of the logo</param>
        /// <param name="errorCorrection">
        /// Specify the level of error correction for the QRCode to be generated.
        /// A higher error correction level will allow the QR code to correct more errors, allowing the QR code to be read even if it is damaged.
        /// A higher error correction level will increase the size of the QR code, increasing data storage and construction costs.
        /// Higher error correction is recommended, as it reduces the chance
        /// of missio nscan failures due to damaged QR codes.
        ///</param>
        /// <param name="width">The width of the Barcode Image generated</param>
        /// <param name="height">The height of the Barcode Image generated</param>
        /// <param name="qrVersion">
        /// Specify the version for the QRCode to be generated.
        /// If data is too long, increasing the version of the symbol to be generated will allow more data to be contained in the symbol.
        /// The larger the QR version number, the larger the QR code, and the longer the symbol could be scanned.
        /// If a logo is to be added on top of the QR code image, increasing the version of the QR code to create will allow more data to be contained within the QR code, improving scan results.
        /// </param>
        /// <param name="encoding">The Barcode Encoding to use when encoding the barcode</param>
        /// <returns>GeneratedBarcode containing the QR Code Barcode</returns>
        internal static GeneratedBarcode QrCodeGeneration(
            string value,
            byte[] binaryData,
            QRCodeLogo qrCodeLogo,
            QrErrorCorrectionLevel errorCorrection,
            int width,
            int height,
            int qrVersion,
            BarcodeEncoding encoding = BarcodeEncoding.QRCode
        )
        {
            // Qr Version is kept between 0 (auto) and 40.
            qrVersion = Math.Max(0, Math.Min(qrVersion, 40));

            // qrVersion has already been clamped here. For example, -3 becomes 0 and 55 becomes
            // 40.
            var drawOption = new StandardQrCodeBarcodeProperties
            {
                Value = value,
                Encoding = encoding,
                BinaryData = binaryData,
                ErrorCorrectionLevel = errorCorrection,
                BarcodeHeight = height,
                BarcodeWidth = width,
                QrCodeLogo = qrCodeLogo,
                QrVersion = qrVersion
            };

            // This must follow the width and height assignments so the image size can be derived
            // from them.
            drawOption.UpdateHeightWidth_IfRequired();
            // The properties carry the logo and version to GeneratedBarcode unchanged.
            return new GeneratedBarcode(drawOption);
        }

        #endregion
    }
}

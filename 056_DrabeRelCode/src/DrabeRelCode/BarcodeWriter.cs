using System;
using System.IO;
using System.Reflection;
using DrabeRelCode.Internals;
using Iron.BarCode.Extensions;
namespace DrabeRelCode
{
    /// <summary>
    /// This is the static entry point. The discontinued overloads take BarcodeWriterEncoding and
    /// the current ones take BarcodeEncoding, and each group comes in text, byte and stream forms,
    /// with or without an explicit size. Every overload funnels into a single core
    /// InternalCreateBarcode.
    /// </summary>
    public static class BarcodeWriter
    {
        #region Discontinued APIs

        /// <summary>
        /// This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(string, BarcodeEncoding)"/> method instead.
        /// </summary>
        /// <param name="value">The value you want to be encoded in the barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/> (default width, and height of 150x150 pixels)</returns>
        public static GeneratedBarcode CreateBarcode(string value, BarcodeWriterEncoding barcodeType)
        {
            // Discontinued overloads log the call and then forward to the BarcodeWriterEncoding
            // bridge, which converts the type and reaches the same core as the current overloads.
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { value, barcodeType });
            return InternalCreateBarcode(
            value,
            null,
            barcodeType,
            DefaultWidth,
            DefaultHeight
            );
        }

        /// <summary>
        /// This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(byte[], BarcodeEncoding)"/> method instead.
        /// </summary>
        /// <param name="binaryData">A binary representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/> (default width, and height of 150x150 pixels)</returns>
        public static GeneratedBarcode CreateBarcode(byte[] binaryData, BarcodeWriterEncoding barcodeType)
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryData, barcodeType });
            return InternalCreateBarcode(
            null,
            binaryData,
            barcodeType,
            DefaultWidth,
            DefaultHeight
            );
        }

        /// <summary>
        /// This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(System.IO.Stream, BarcodeEncoding)"/> method instead.
        /// </summary>
        /// <param name="binaryDataStream">A Stream representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/> (default width, and height of 150x150 pixels)</returns>
        public static GeneratedBarcode CreateBarcode(Stream binaryDataStream, BarcodeWriterEncoding barcodeType)
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, barcodeType });
            // The stream is turned into bytes and then treated exactly like the byte[] overload.
            // Only the size defaults differ between this and the sized stream overload.
            return InternalCreateBarcode(
            null,
            binaryDataStream.ToByteArray(),
            barcodeType,
            DefaultWidth,
            DefaultHeight
            );
        }

        /// <summary>
        ///  This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(string, BarcodeEncoding, int, int)"/> method instead.
        /// </summary>
        /// <param name="value">The value you want to be encoded in the barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width in pixels of the barcodes image.</param>
        /// <param name="maxHeight">The height in pixels of the barcodes image.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode
        (
            string value,
            BarcodeWriterEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { value, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode(
            value,
            null,
            barcodeType,
            maxWidth,
            maxHeight
            );
        }

        /// <summary>
        ///  This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(byte[], BarcodeEncoding, int, int)"/> method instead.
        /// </summary>
        /// <param name="binaryData">A binary representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width in pixels of the barcodes image.</param>
        /// <param name="maxHeight">The height in pixels of the barcodes image.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode
        (
            byte[] binaryData,
            BarcodeWriterEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryData, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode(
            null,
            binaryData,
            barcodeType,
            maxWidth,
            maxHeight
            );
        }

        /// <summary>
        ///  This method has been discontinued. Please use the <see cref="BarcodeWriter.CreateBarcode(System.IO.Stream, BarcodeEncoding, int, int)"/> method instead.
        /// </summary>
        /// <param name="binaryDataStream">A Stream representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeWriterEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width in pixels of the barcodes image.</param>
        /// <param name="maxHeight">The height in pixels of the barcodes image.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode
        (
            Stream binaryDataStream,
            BarcodeWriterEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            // This overload is the only one that checks for a null stream, and it does so before
            // logging. The other stream overloads log first and then call ToByteArray on whatever
            // they were given.
            if (binaryDataStream == null)
            {
                throw new ArgumentNullException(nameof(binaryDataStream));
            }
            // Logging comes after the null check here, so a null stream throws without a log
            // entry. In every other overload the call is logged before any work, so a failing call
            // still leaves its arguments in the log.
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode(
            null,
            binaryDataStream.ToByteArray(),
            barcodeType,
            maxWidth,
            maxHeight
            );
        }

        internal static GeneratedBarcode InternalCreateBarcode
        (
            string value,
            byte[] binaryData,
            BarcodeWriterEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            // The cast keeps the numeric value of the enum member, so every BarcodeWriterEncoding
            // member must share its underlying value with the BarcodeEncoding member of the same
            // meaning. Renumbering either enum silently changes which symbology the discontinued
            // overloads produce.
            BarcodeEncoding barcodeEncoding = (BarcodeEncoding)barcodeType;
            return InternalCreateBarcode
                (
                value: value,
                binaryData: binaryData,
                barcodeType: barcodeEncoding,
                maxWidth: maxWidth,
                maxHeight: maxHeight
                );
        }

        #endregion

        #region Static methods

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        ///  default width, height of 150px
        /// </summary>
        /// <param name="value">The value you want to be encoded in the barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode(string value, BarcodeEncoding barcodeType)
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { value, barcodeType });
            // DefaultWidth and DefaultHeight are read at call time, not copied when the class
            // loads. A change to either field affects every later call that omits a size,
            // including the discontinued ones.
            return InternalCreateBarcode
            (
                value: value,
                binaryData: null,
                barcodeType: barcodeType,
                maxWidth: DefaultWidth,
                maxHeight: DefaultHeight
            );
        }

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        ///  default width, height of 150px
        /// </summary>
        /// <param name="binaryData">A binary representation of a barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode(byte[] binaryData, BarcodeEncoding barcodeType)
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryData, barcodeType });
            return InternalCreateBarcode
            (
                value: null,
                binaryData: binaryData,
                barcodeType: barcodeType,
                maxWidth: DefaultWidth,
                maxHeight: DefaultHeight
            );
        }

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        ///  default width, height of 150px
        /// </summary>
        /// <param name="binaryDataStream">A Stream representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <returns><see cref="GeneratedBarcode"/></returns>
        public static GeneratedBarcode CreateBarcode(Stream binaryDataStream, BarcodeEncoding barcodeType)
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, barcodeType });
            return InternalCreateBarcode
            (
                value: null,
                binaryData: binaryDataStream.ToByteArray(),
                barcodeType: barcodeType,
                maxWidth: DefaultWidth,
                maxHeight: DefaultHeight
            );
        }

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        /// </summary>
        /// <param name="value">The value you want to be encoded in the barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width of the barcodes image.</param>
        /// <param name="maxHeight">The height of the barcodes image.</param>
        /// <returns>
        ///     <see cref="GeneratedBarcode"/>
        /// </returns>
        public static GeneratedBarcode CreateBarcode
        (
            string value,
            BarcodeEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { value, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode
            (
                value: value,
                binaryData: null,
                barcodeType: barcodeType,
                maxWidth: maxWidth,
                maxHeight: maxHeight
            );
        }

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        /// </summary>
        /// <param name="binaryData">A binary representation of a barcode.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width of the barcodes image.</param>
        /// <param name="maxHeight">The height of the barcodes image.</param>
        /// <returns>
        ///     <see cref="GeneratedBarcode"/>
        /// </returns>
        public static GeneratedBarcode CreateBarcode
        (
            byte[] binaryData,
            BarcodeEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryData, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode
            (
                value: null,
                binaryData: binaryData,
                barcodeType: barcodeType,
                maxWidth: maxWidth,
                maxHeight: maxHeight
            );
        }

        /// <summary>
        /// <para>Encode data into a GeneratedBarcode.</para>
        /// </summary>
        /// <param name="binaryDataStream">A Stream representation of the data based on the barcode supplied.</param>
        /// <param name="barcodeType">The <see cref="BarcodeEncoding"/> to generate.</param>
        /// <param name="maxWidth">The (horizontal) width of the barcodes image.</param>
        /// <param name="maxHeight">The height of the barcodes image.</param>
        /// <returns>
        ///     <see cref="GeneratedBarcode"/>
        /// </returns>
        public static GeneratedBarcode CreateBarcode
        (
            Stream binaryDataStream,
            BarcodeEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            MethodLogger.LogMethodCall(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, barcodeType, maxWidth, maxHeight });
            return InternalCreateBarcode
            (
                value: null,
                binaryData: binaryDataStream.ToByteArray(),
                barcodeType: barcodeType,
                maxWidth: maxWidth,
                maxHeight: maxHeight
            );
        }

        /// <summary>
        /// Every public overload ends here, so value and binaryData arrive with exactly one of them
        /// set and the other null. The choice between text and bytes is left to BarcodeCreator.
        /// Width and height pass through unchecked, so zero or negative sizes reach PrepareBarcode
        /// as given.
        /// </summary>
        internal static GeneratedBarcode InternalCreateBarcode
        (
            string value,
            byte[] binaryData,
            BarcodeEncoding barcodeType,
            int maxWidth,
            int maxHeight
        )
        {
            // isWriting is set to true because this creator is used to produce a barcode. The same
            // type is configured here purely through its fields, so any field left out keeps
            // whatever default BarcodeCreator gives it.
            var barcodeDetector = new BarcodeCreator()
            {
                barcodeEncoding = barcodeType,
                binaryData = binaryData,
                barcodeHeight = maxHeight,
                barcodeWidth = maxWidth,
                value = value,
                isWriting = true,
            };

            // PrepareBarcode must run before the GeneratedBarcode is constructed, because the
            // result is built from the creator's state. Moving this call after the constructor, or
            // dropping it, hands over a creator that has only its input fields set.
            barcodeDetector.PrepareBarcode();

            return new GeneratedBarcode(barcodeDetector);
        }

        /// <summary>
        /// The default width of barcodes created using the BarcodeWriter default constructor: 150 pixels.
        /// </summary>
        public static int DefaultWidth = 150;

        /// <summary>
        /// The default height of barcodes created using the BarcodeWriter default constructor: 150 pixels.
        /// </summary>
        public static int DefaultHeight = 150;

        /// <summary>
        /// The character encoding to apply to barcodes generated via BarcodeWriter Creator functions. Can be either: ASCII, Latin, or UTF8.
        /// </summary>
        /// <remarks>UTF8 is the default, and generally the best choice for compatibility between computer systems.</remarks>
        public static CharacterEncoding DefaultCharacterEncoding = CharacterEncoding.UTF8;

        /// <summary>
        /// <para>Forces an Extended Channel Interpretation (ECI) encoding mode in the resulting barcode.</para>
        /// <para>
        /// Normally only used by print to image formats such as TIFF and PNG. Note that mobile barcode scanners and phones
        /// may not properly respect ECI data and will inconsistently display it.
        /// </para>
        /// <para>
        /// Can be either : Default, FNC1First, FNC1Second, ECI, ECIWithGS1. For most purposes: Default is the appropriate choice.
        /// </para>
        /// </summary>
        public static EciMode DefaultEciMode = EciMode.Default;

        #endregion
    }
}

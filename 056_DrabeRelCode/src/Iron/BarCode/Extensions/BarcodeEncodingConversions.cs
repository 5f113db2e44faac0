using System.Collections.Generic;

using DrabeRelCode;
using DrabeRelCode.Exceptions;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Provides methods for converting between barcode encoding enumerations and their corresponding numeric values or compatible types.
/// Supports conversions for both barcode readers and writers.
/// </summary>
internal static class BarcodeEncodingConversions
{
    /// <summary>
    /// Determines whether the specified barcode encoding is considered linear.
    /// </summary>
    /// <param name="encoding">The <see cref="BarcodeEncoding"/> value to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the encoding is classified as a linear barcode; otherwise, <c>false</c>.
    /// </returns>
    internal static bool IsLinear(this BarcodeEncoding encoding)
    {
        // The cast value is masked by the literal and by GenericBarcode together, so only bits set
        // in all three count; any one shared bit makes the result true. A value can pass both this
        // test and Is2D, since the two literals share several bits.
        return ((int)encoding & 0b101100 & (int)BarcodeWriterEncoding.GenericBarcode) > 0;
    }


    /// <summary>
    /// Determines whether the specified encoding is a two-dimensional barcode.
    /// </summary>
    /// <param name="encoding">The barcode encoding to evaluate.</param>
    /// <returns><c>true</c> if the encoding is a 2D barcode; otherwise, <c>false</c>.</returns>
    internal static bool Is2D(this BarcodeEncoding encoding)
    {
        // Same form as IsLinear with a different literal; results depend on the enum's bit values,
        // so renumbering either enum changes which encodings qualify.
        return ((int)encoding & 0b101011 & (int)BarcodeWriterEncoding.GenericBarcode) > 0;
    }

    /// <summary>
    /// Combines an integer barcode writer encoding flag with a synthesized encoding value.
    /// </summary>
    /// <param name="encoding">A value of <see cref="BarcodeEncoding"/> to be combined.</param>
    /// <returns>An integer representing the combined encoding result.</returns>
    internal static int GetCombinedEncoding(this BarcodeEncoding encoding)
    {
        // The lookup throws KeyNotFoundException for any encoding absent from encodingTypeMap,
        // because the indexer is used rather than TryGetValue. GS1 and MicroQR mode variants map
        // to their base type's bits before GenericBarcode is ORed in.
        return (int)BarcodeWriterEncoding.GenericBarcode | encodingTypeMap[encoding];
    }

    /// Combines the specified barcode writer encoding with its corresponding type map value.
    /// <param name="encoding">A value of <see cref="BarcodeWriterEncoding"/> to be combined.</param>
    /// <returns>
    /// An integer representing the combined encoding result, where the barcode writer encoding
    /// and type map value are merged together.
    /// </returns>
    internal static int GetCombinedEncoding(this BarcodeWriterEncoding encoding)
    {
        // Unlike the BarcodeEncoding overload, GenericBarcode is not ORed in here; the mapped
        // value is returned as is, and an unmapped writer encoding throws KeyNotFoundException.
        return writerEncodingTypeMap[encoding];
    }

    /// <summary>
    /// Converts an integer value to its corresponding <see cref="BarcodeEncoding" /> representation.
    /// </summary>
    /// <param name="value">The integer value to convert.</param>
    /// <returns>The corresponding <see cref="BarcodeEncoding" /> representation.</returns>
    /// <exception cref="DrabeRelCodeNativeException">
    /// Thrown when the provided integer value does not correspond to any valid <see cref="BarcodeEncoding" />
    /// representation.
    /// </exception>
    internal static BarcodeEncoding ToBarcodeEncoding(this int value)
    {
        // The key check turns an unknown value into the library's own exception instead of the
        // dictionary's KeyNotFoundException. Only exact keys match, so a combined value with
        // several bits set is rejected.
        if (!integerBarcodeEncodingMap.ContainsKey(value))
            throw new DrabeRelCodeNativeException(FailureMessages
                .BarcodeFormatImplementationMissing);

        // The key was just confirmed present, so this indexer cannot throw.
        return integerBarcodeEncodingMap[value];
    }

    /// <summary>
    /// Converts an integer value to the corresponding BarcodeWriterEncoding.
    /// </summary>
    /// <param name="value">An integer representing a barcode writer encoding value.</param>
    /// <returns>
    /// The corresponding <c>BarcodeWriterEncoding</c> mapped to the provided integer value.
    /// </returns>
    /// <exception cref="DrabeRelCodeNativeException">Thrown if the provided integer value does not map to any supported BarcodeWriterEncoding.</exception>
    internal static BarcodeWriterEncoding ToBarcodeWriterEncoding(this int value)
    {
        // Only exact single-encoding values listed in integerWriterEncodingMap pass; GS1 and
        // SwissQR values have no entry here and are rejected.
        if (!integerWriterEncodingMap.ContainsKey(value))
            throw new DrabeRelCodeNativeException(FailureMessages
                .BarcodeFormatImplementationMissing);

        // Reached only after the key check, so this lookup cannot throw.
        return integerWriterEncodingMap[value];
    }

    /// Converts a <see cref="BarcodeEncoding"/> value to the corresponding
    /// <see cref="ZXing.BarcodeFormat"/> representation used in barcode processing or rendering.
    /// <param name="encoding">The barcode encoding to be converted.</param>
    /// <returns>
    /// The corresponding <see cref="ZXing.BarcodeFormat"/> value for the provided barcode encoding.
    /// </returns>
    /// <exception cref="DrabeRelCodeException">
    /// Thrown when the specified barcode encoding has no supported conversion.
    /// </exception>
    internal static ZXing.BarcodeFormat ToZxingBarcodeFormat(this BarcodeEncoding encoding)
    {
        // Encodings with no case, such as MSI, MicroQR, ITF14 and the GS1 variants, reach the
        // default branch and throw.
        switch (encoding)
        {
            case BarcodeEncoding.Code128:
                return ZXing.BarcodeFormat.CODE_128;
            case BarcodeEncoding.Code39:
                return ZXing.BarcodeFormat.CODE_39;
            case BarcodeEncoding.Code93:
                return ZXing.BarcodeFormat.CODE_93;
            case BarcodeEncoding.UPCA:
                return ZXing.BarcodeFormat.UPC_A;
            case BarcodeEncoding.UPCE:
                return ZXing.BarcodeFormat.UPC_E;
            case BarcodeEncoding.EAN8:
                return ZXing.BarcodeFormat.EAN_8;
            case BarcodeEncoding.EAN13:
                return ZXing.BarcodeFormat.EAN_13;
            case BarcodeEncoding.ITF:
                return ZXing.BarcodeFormat.ITF;
            // Code2of5 has no matching format in the decoder, so it is reported as unsupported
            // rather than being read as another symbology.
            case BarcodeEncoding.Code2of5:
                throw new DrabeRelCodeException(
                    FailureMessages.UnsupportedBarcodeFormat);
            // DataBar corresponds to RSS_14 and the expanded form to RSS_EXPANDED in the decoder's
            // naming.
            case BarcodeEncoding.DataBar:
                return ZXing.BarcodeFormat.RSS_14;
            case BarcodeEncoding.DataBarExpanded:
                return ZXing.BarcodeFormat.RSS_EXPANDED;
            case BarcodeEncoding.Codabar:
                return ZXing.BarcodeFormat.CODABAR;
            case BarcodeEncoding.QR:
                return ZXing.BarcodeFormat.QR_CODE;
            case BarcodeEncoding.DataMatrix:
                return ZXing.BarcodeFormat.DATA_MATRIX;
            case BarcodeEncoding.Aztec:
                return ZXing.BarcodeFormat.AZTEC;
            case BarcodeEncoding.PDF417:
                return ZXing.BarcodeFormat.PDF_417;
            case BarcodeEncoding.MaxiCode:
                return ZXing.BarcodeFormat.MAXICODE;
            // This throws a different exception type from the integer conversions above, so
            // callers catching only one type will miss the other.
            default:
                throw new DrabeRelCodeException(
                    FailureMessages.UnsupportedBarcodeFormat);
        }
    }

    /// A dictionary mapping barcode encodings to their respective integer bit representation.
    private static readonly Dictionary<BarcodeEncoding, int> encodingTypeMap = new()
    {
        {
            BarcodeEncoding.QR,
            (int)BarcodeEncoding.QR
        },
        {
            BarcodeEncoding.Code128,
            (int)BarcodeEncoding.Code128
        },
        {
            BarcodeEncoding.Code39,
            (int)BarcodeEncoding.Code39
        },
        {
            BarcodeEncoding.Code93,
            (int)BarcodeEncoding.Code93
        },
        {
            BarcodeEncoding.UPCA,
            (int)BarcodeEncoding.UPCA
        },
        {
            BarcodeEncoding.UPCE,
            (int)BarcodeEncoding.UPCE
        },
        {
            BarcodeEncoding.EAN8,
            (int)BarcodeEncoding.EAN8
        },
        {
            BarcodeEncoding.EAN13,
            (int)BarcodeEncoding.EAN13
        },
        {
            BarcodeEncoding.ITF,
            (int)BarcodeEncoding.ITF
        },
        {
            BarcodeEncoding.MSI,
            (int)BarcodeEncoding.MSI
        },
        {
            BarcodeEncoding.Code2of5,
            (int)BarcodeEncoding.Code2of5
        },
        {
            BarcodeEncoding.DataBar,
            (int)BarcodeEncoding.DataBar
        },
        {
            BarcodeEncoding.DataBarExpanded,
            (int)BarcodeEncoding.DataBarExpanded
        },
        {
            BarcodeEncoding.Codabar,
            (int)BarcodeEncoding.Codabar
        },
        {
            BarcodeEncoding.PDF417,
            (int)BarcodeEncoding.PDF417
        },
        {
            BarcodeEncoding.Aztec,
            (int)BarcodeEncoding.Aztec
        },
        {
            BarcodeEncoding.DataMatrix,
            (int)BarcodeEncoding.DataMatrix
        },
        {
            BarcodeEncoding.MaxiCode,
            (int)BarcodeEncoding.MaxiCode
        },
        {
            BarcodeEncoding.MicroQR,
            (int)BarcodeEncoding.MicroQR
        },
        {
            BarcodeEncoding.ITF14,
            (int)BarcodeEncoding.ITF14
        },
        {
            BarcodeEncoding.SwissQR,
            (int)BarcodeEncoding.SwissQR
        },
        {
            BarcodeEncoding.GS1DataMatrix,
            (int)BarcodeEncoding.DataMatrix
        },
        {
            BarcodeEncoding.GS1QRCode,
            (int)BarcodeEncoding.QR
        },
        {
            BarcodeEncoding.EanUccComposite,
            (int)BarcodeEncoding.EanUccComposite
        },
        {
            BarcodeEncoding.MicroQREncodingModeK,
            (int)BarcodeEncoding.MicroQREncodingModeK
        },
        {
            BarcodeEncoding.MicroQREncodingModeKvM6L16,
            (int)BarcodeEncoding.MicroQREncodingModeK
        }
    };


    /// <summary>
    /// A dictionary that maps various barcode writer encodings to their corresponding
    /// encoding type enumeration values.
    /// </summary>
    private static readonly Dictionary<BarcodeWriterEncoding, int> writerEncodingTypeMap = new()
    {
        {
            BarcodeWriterEncoding.Code128,
            (int)BarcodeEncoding.Code128
        },
        {
            BarcodeWriterEncoding.Code39,
            (int)BarcodeEncoding.Code39
        },
        {
            BarcodeWriterEncoding.Code93,
            (int)BarcodeEncoding.Code93
        },
        {
            BarcodeWriterEncoding.UPCA,
            (int)BarcodeEncoding.UPCA
        },
        {
            BarcodeWriterEncoding.UPCE,
            (int)BarcodeEncoding.UPCE
        },
        {
            BarcodeWriterEncoding.EAN8,
            (int)BarcodeEncoding.EAN8
        },
        {
            BarcodeWriterEncoding.EAN13,
            (int)BarcodeEncoding.EAN13
        },
        {
            BarcodeWriterEncoding.ITF,
            (int)BarcodeEncoding.ITF
        },
        {
            BarcodeWriterEncoding.MSI,
            (int)BarcodeEncoding.MSI
        },
        {
            BarcodeWriterEncoding.Code2of5,
            (int)BarcodeEncoding.Code2of5
        },
        {
            BarcodeWriterEncoding.DataBar,
            (int)BarcodeEncoding.DataBar
        },
        {
            BarcodeWriterEncoding.DataBarExpanded,
            (int)BarcodeEncoding.DataBarExpanded
        },
        {
            BarcodeWriterEncoding.Codabar,
            (int)BarcodeEncoding.Codabar
        },
        {
            BarcodeWriterEncoding.QRCode,
            (int)BarcodeEncoding.QR
        },
        {
            BarcodeWriterEncoding.DataMatrix,
            (int)BarcodeEncoding.DataMatrix
        },
        {
            BarcodeWriterEncoding.Aztec,
            (int)BarcodeEncoding.Aztec
        },
        {
            BarcodeWriterEncoding.PDF417,
            (int)BarcodeEncoding.PDF417
        },
        {
            BarcodeWriterEncoding.MaxiCode,
            (int)BarcodeEncoding.MaxiCode
        },
        {
            BarcodeWriterEncoding.MicroQR,
            (int)BarcodeEncoding.MicroQR
        },
        {
            BarcodeWriterEncoding.ITF14,
            (int)BarcodeEncoding.ITF14
        },
        {
            BarcodeWriterEncoding.SwissQrCode,
            (int)BarcodeEncoding.SwissQR
        },
        {
            BarcodeWriterEncoding.GS1DataMatrix,
            (int)BarcodeEncoding.DataMatrix
        },
        {
            BarcodeWriterEncoding.GS1QRCode,
            (int)BarcodeEncoding.QR
        },
        {
            BarcodeWriterEncoding.EanUccComposite,
            (int)BarcodeEncoding.EanUccComposite
        },
        {
            BarcodeWriterEncoding.MicroQREncodingModeK,
            (int)BarcodeEncoding.MicroQREncodingModeK
        }
    };


    /// <summary>
    /// A dictionary that maps integer values to corresponding <see cref="BarcodeEncoding" /> representations.
    /// </summary>
    private static readonly Dictionary<int, BarcodeEncoding> integerBarcodeEncodingMap = new()
    {
        { (int)BarcodeEncoding.QR, BarcodeEncoding.QR },
        { (int)BarcodeEncoding.Code128, BarcodeEncoding.Code128 },
        { (int)BarcodeEncoding.Code39, BarcodeEncoding.Code39 },
        { (int)BarcodeEncoding.Code93, BarcodeEncoding.Code93 },
        { (int)BarcodeEncoding.UPCA, BarcodeEncoding.UPCA },
        { (int)BarcodeEncoding.UPCE, BarcodeEncoding.UPCE },
        { (int)BarcodeEncoding.EAN8, BarcodeEncoding.EAN8 },
        { (int)BarcodeEncoding.EAN13, BarcodeEncoding.EAN13 },
        { (int)BarcodeEncoding.ITF, BarcodeEncoding.ITF },
        { (int)BarcodeEncoding.MSI, BarcodeEncoding.MSI },
        { (int)BarcodeEncoding.Code2of5, BarcodeEncoding.Code2of5 },
        { (int)BarcodeEncoding.DataBar, BarcodeEncoding.DataBar },
        { (int)BarcodeEncoding.DataBarExpanded, BarcodeEncoding.DataBarExpanded },
        { (int)BarcodeEncoding.Codabar, BarcodeEncoding.Codabar },
        { (int)BarcodeEncoding.PDF417, BarcodeEncoding.PDF417 },
        { (int)BarcodeEncoding.Aztec, BarcodeEncoding.Aztec },
        { (int)BarcodeEncoding.DataMatrix, BarcodeEncoding.DataMatrix },
        { (int)BarcodeEncoding.MaxiCode, BarcodeEncoding.MaxiCode },
        { (int)BarcodeEncoding.MicroQR, BarcodeEncoding.MicroQR },
        { (int)BarcodeEncoding.ITF14, BarcodeEncoding.ITF14 },
        { (int)BarcodeEncoding.MicroQREncodingModeK, BarcodeEncoding.MicroQREncodingModeK },
        { (int)BarcodeEncoding.GS1QRCode, BarcodeEncoding.GS1QRCode},
        { (int)BarcodeEncoding.GS1DataMatrix, BarcodeEncoding.GS1DataMatrix},
    };

    /// <summary>
    /// A dictionary that maps integer values to barcode writer encodings.
    /// </summary>
    /// <remarks>
    /// This dictionary is used to convert barcode type constants into
    /// the corresponding writer encodings for barcode generation.
    /// </remarks>
    private static readonly Dictionary<int, BarcodeWriterEncoding> integerWriterEncodingMap = new()
    {
        { (int)BarcodeEncoding.QR, BarcodeWriterEncoding.QRCode },
        { (int)BarcodeEncoding.Code128, BarcodeWriterEncoding.Code128 },
        { (int)BarcodeEncoding.Code39, BarcodeWriterEncoding.Code39 },
        { (int)BarcodeEncoding.Code93, BarcodeWriterEncoding.Code93 },
        { (int)BarcodeEncoding.UPCA, BarcodeWriterEncoding.UPCA },
        { (int)BarcodeEncoding.UPCE, BarcodeWriterEncoding.UPCE },
        { (int)BarcodeEncoding.EAN8, BarcodeWriterEncoding.EAN8 },
        { (int)BarcodeEncoding.EAN13, BarcodeWriterEncoding.EAN13 },
        { (int)BarcodeEncoding.ITF, BarcodeWriterEncoding.ITF },
        { (int)BarcodeEncoding.MSI, BarcodeWriterEncoding.MSI },
        { (int)BarcodeEncoding.Code2of5, BarcodeWriterEncoding.Code2of5 },
        { (int)BarcodeEncoding.DataBar, BarcodeWriterEncoding.DataBar },
        { (int)BarcodeEncoding.DataBarExpanded, BarcodeWriterEncoding.DataBarExpanded },
        { (int)BarcodeEncoding.Codabar, BarcodeWriterEncoding.Codabar },
        { (int)BarcodeEncoding.PDF417, BarcodeWriterEncoding.PDF417 },
        { (int)BarcodeEncoding.Aztec, BarcodeWriterEncoding.Aztec },
        { (int)BarcodeEncoding.DataMatrix, BarcodeWriterEncoding.DataMatrix },
        { (int)BarcodeEncoding.MaxiCode, BarcodeWriterEncoding.MaxiCode },
        { (int)BarcodeEncoding.MicroQR, BarcodeWriterEncoding.MicroQR },
        { (int)BarcodeEncoding.ITF14, BarcodeWriterEncoding.ITF14 },
        { (int)BarcodeEncoding.MicroQREncodingModeK, BarcodeWriterEncoding.MicroQREncodingModeK}
    };
}

/*
 * Wraps the ZXing ImageSharp reader in four decode entry points that differ in search effort and
 * result shape. Each one builds a new reader per call and assumes GS1 and the MSI check digit.
 * Formats come from the options' expected barcode types, or all types when options is null. Code
 * 39 extended mode is used only when options is given and asks for it.
 */
using DrabeRelCode;
using BarcodeFormatMapper = DrabeRelCode.Extensions.BarcodeFormatMapper;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using ZXing;
using ZXing.Common;

namespace Iron.BarCode.Extensions;

internal class ZXingDecoder
{
    /// <summary>
    /// Pure mode expects a clean, unrotated barcode and does no searching. Returns an empty array,
    /// never one holding null, when nothing decodes.
    /// </summary>
    internal static Result[] DecodePure(Image<Rgba32> image, BarcodeReaderOptions options = null)
    {
        ZXing.ImageSharp.BarcodeReader<Rgba32> reader = new ZXing.ImageSharp.BarcodeReader<Rgba32>
        {
            AutoRotate = false,
            Options = new DecodingOptions
            {
                TryHarder = false,
                PureBarcode = true,
                PossibleFormats = BarcodeFormatMapper.ToZXing(options?.ExpectBarcodeTypes ?? BarcodeEncoding.All),
                AssumeMSICheckDigit = true,
                AssumeGS1 = true,
                UseCode39ExtendedMode = options != null && options.UseCode39ExtendedMode
            }
        };
        Result result = reader.Decode(image);
        if (result == null)
        {
            return new Result[0];
        }
        return new[] { result };
    }

    /// <summary>
    /// Finds at most one barcode with rotation on; tryHarder also turns on inverted-image search,
    /// and a miss comes back as an empty array rather than null.
    /// </summary>
    internal static Result[] DecodeSingle(Image<Rgba32> image, bool tryHarder = true, BarcodeReaderOptions options = null)
    {
        ZXing.ImageSharp.BarcodeReader<Rgba32> reader = new ZXing.ImageSharp.BarcodeReader<Rgba32>
        {
            AutoRotate = true,
            Options = new DecodingOptions
            {
                TryHarder = tryHarder,
                TryInverted = tryHarder,
                PureBarcode = false,
                PossibleFormats = BarcodeFormatMapper.ToZXing(options?.ExpectBarcodeTypes ?? BarcodeEncoding.All),
                AssumeMSICheckDigit = true,
                AssumeGS1 = true,
                UseCode39ExtendedMode = options != null && options.UseCode39ExtendedMode
            }
        };
        Result result = reader.Decode(image);
        if (result == null)
        {
            return new Result[0];
        }
        return new[] { result };
    }

    /// <summary>
    /// Uses the same settings as DecodeSingle but asks ZXing for every barcode in the image and
    /// returns its array unchanged, without the null-to-empty conversion the other array wrappers
    /// apply.
    /// </summary>
    internal static Result[] DecodeMultiple(Image<Rgba32> image, bool tryHarder = true, BarcodeReaderOptions options = null)
    {
        ZXing.ImageSharp.BarcodeReader<Rgba32> reader = new ZXing.ImageSharp.BarcodeReader<Rgba32>
        {
            AutoRotate = true,
            Options = new DecodingOptions
            {
                TryHarder = tryHarder,
                TryInverted = tryHarder,
                PureBarcode = false,
                PossibleFormats = BarcodeFormatMapper.ToZXing(options?.ExpectBarcodeTypes ?? BarcodeEncoding.All),
                AssumeMSICheckDigit = true,
                AssumeGS1 = true,
                UseCode39ExtendedMode = options != null && options.UseCode39ExtendedMode
            }
        };
        return reader.DecodeMultiple(image);
    }

    /// <summary>
    /// Returns ZXing's single Result directly, so callers must handle null when nothing decodes.
    /// </summary>
    internal static Result Decode(Image<Rgba32> image, bool tryHarder = true, BarcodeReaderOptions options = null)
    {
        ZXing.ImageSharp.BarcodeReader<Rgba32> reader = new ZXing.ImageSharp.BarcodeReader<Rgba32>
        {
            AutoRotate = true,
            Options = new DecodingOptions
            {
                TryHarder = tryHarder,
                TryInverted = tryHarder,
                PureBarcode = false,
                PossibleFormats = BarcodeFormatMapper.ToZXing(options?.ExpectBarcodeTypes ?? BarcodeEncoding.All),
                AssumeMSICheckDigit = true,
                AssumeGS1 = true,
                UseCode39ExtendedMode = options != null && options.UseCode39ExtendedMode
            }
        };
        return reader.Decode(image);
    }
}

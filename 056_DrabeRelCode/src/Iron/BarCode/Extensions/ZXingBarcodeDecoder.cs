/*
 * Decodes barcodes from an ImageSharp Rgb24 image with ZXing.Net and turns each hit into a
 * BarcodeDecodeResult. Decode and DecodeMultiple build the same reader settings from their flags
 * and the optional options, and differ only in asking ZXing for one barcode or for all of them.
 * Both map the ZXing format to a BarcodeEncoding, read an orientation from metadata when present,
 * and build a four-corner box from the first two result points. Finding nothing yields an empty
 * array, not null.
 */
namespace Iron.BarCode.Extensions
{
    using DrabeRelCode;
    using IronSoftware.Drawing;
    using SixLabors.ImageSharp;
    using SixLabors.ImageSharp.PixelFormats;
    using System;
    using System.Collections.Generic;
    using ZXing;
    using ZXing.Common;
    using ZXing.ImageSharp;
    using PointF = IronSoftware.Drawing.PointF;

    internal class ZXingBarcodeDecoder
    {
        /// <summary>
        /// Returns zero or one result. The flags go straight into ZXing's reader, while
        /// AssumeMSICheckDigit, AssumeGS1 and Code39 extended mode are fixed whatever the arguments
        /// are.
        /// </summary>
        internal static BarcodeDecodeResult[] Decode(
            Image<Rgb24> image,
            bool tryHarder = true,
            bool autoRotate = true,
            bool tryInverted = true,
            bool pureBarcode = false,
            BarcodeReaderOptions options = null)
        {
            // You can adjust the format of the BarcodeReader if necessary
            var possibleFormats = new List<BarcodeFormat>();
            // With null options the format list stays empty, but it is still assigned to
            // PossibleFormats.
            if (options != null)
            {
                // Flag test on ExpectBarcodeTypes. Only the QRCode and PDF417 bits add formats, so
                // QRCode | PDF417 adds both, and any other bit adds nothing.
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode)
                    possibleFormats.Add(BarcodeFormat.QR_CODE);
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.PDF417) == BarcodeEncoding.PDF417)
                    possibleFormats.Add(BarcodeFormat.PDF_417);
            }

            // define a barcode reader
            ZXing.ImageSharp.BarcodeReader<Rgb24> reader = new ZXing.ImageSharp.BarcodeReader<Rgb24>()
            {
                AutoRotate = autoRotate,
                Options = new DecodingOptions
                {
                    TryHarder = tryHarder,
                    TryInverted = tryInverted,
                    PureBarcode = pureBarcode,
                    PossibleFormats = possibleFormats,
                    AssumeMSICheckDigit = true,
                    AssumeGS1 = false,
                    UseCode39ExtendedMode = false
                }
            };

            // ZXing returns null when no barcode is found, which leads to the else branch.
            Result zxingResult = reader.Decode(image);
            if (zxingResult != null)
            {
                var encoding = BarcodeEncoding.Default;
                // Formats other than QR_CODE and PDF_417 keep BarcodeEncoding.Default.
                if (zxingResult.BarcodeFormat == BarcodeFormat.QR_CODE)
                    encoding = BarcodeEncoding.QRCode;
                else if (zxingResult.BarcodeFormat == BarcodeFormat.PDF_417)
                    encoding = BarcodeEncoding.PDF417;

                float? rotation = null;
                int rotationValue;
                object value = null;
                // If ResultMetadata is null, the ?. skips the lookup and value stays null. Only a
                // boxed int sets rotation, so an orientation of 90 becomes 90f, and any other type
                // leaves rotation null.
                zxingResult.ResultMetadata?.TryGetValue(ResultMetadataType.ORIENTATION, out value);
                if (value is int)
                {
                    rotationValue = (int)value;
                    rotation = rotationValue;
                }

                ResultPoint[] pointResult = zxingResult.ResultPoints;
                // Builds an axis-aligned box from points 0 and 1 only. With (10,20) and (50,60)
                // the corners are (10,20), (50,20), (50,60) and (10,60). ResultPoints needs at
                // least two entries, and any further points are ignored.
                PointF[] pointFResult = new PointF[4]
                {
              new PointF(pointResult[0].X, pointResult[0].Y),
              new PointF(pointResult[1].X, pointResult[0].Y),
              new PointF(pointResult[1].X, pointResult[1].Y),
              new PointF(pointResult[0].X, pointResult[1].Y)
                };
                // Wraps the single hit in a one-element array, which matches the return type of
                // DecodeMultiple.
                return new BarcodeDecodeResult[1]
                {
              new BarcodeDecodeResult(zxingResult.Text, encoding, rotation, pointFResult)
                };
            }
            else
                return Array.Empty<BarcodeDecodeResult>();
        }

        /// <summary>
        /// Uses the same reader settings as Decode but asks ZXing for every barcode in the image,
        /// returning one BarcodeDecodeResult per hit.
        /// </summary>
        internal static BarcodeDecodeResult[] DecodeMultiple(
            Image<Rgb24> image,
            bool tryHarder = true,
            bool autoRotate = true,
            bool tryInverted = true,
            bool pureBarcode = false,
            BarcodeReaderOptions options = null)
        {
            // You can adjust the format of the BarcodeReader if necessary
            var possibleFormats = new List<BarcodeFormat>();
            if (options != null)
            {
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode)
                    possibleFormats.Add(BarcodeFormat.QR_CODE);
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.PDF417) == BarcodeEncoding.PDF417)
                    possibleFormats.Add(BarcodeFormat.PDF_417);
            }

            // define a barcode reader
            ZXing.ImageSharp.BarcodeReader<Rgb24> reader = new ZXing.ImageSharp.BarcodeReader<Rgb24>()
            {
                AutoRotate = autoRotate,
                Options = new DecodingOptions
                {
                    TryHarder = tryHarder,
                    TryInverted = tryInverted,
                    PureBarcode = pureBarcode,
                    PossibleFormats = possibleFormats,
                    AssumeMSICheckDigit = true,
                    AssumeGS1 = false,
                    UseCode39ExtendedMode = false
                }
            };

            // A null from DecodeMultiple means no barcodes were found and yields an empty array.
            Result[] results = reader.DecodeMultiple(image);
            if (results != null)
            {
                // The output keeps ZXing's result order, index for index.
                BarcodeDecodeResult[] zxingResults = new BarcodeDecodeResult[results.Length];
                for (int i = 0; i < results.Length; ++i)
                {
                    Result zxingResult = results[i];

                    var encoding = BarcodeEncoding.Default;
                    if (zxingResult.BarcodeFormat == BarcodeFormat.QR_CODE)
                        encoding = BarcodeEncoding.QRCode;
                    else if (zxingResult.BarcodeFormat == BarcodeFormat.PDF_417)
                        encoding = BarcodeEncoding.PDF417;

                    float? rotation = null;
                    int rotationValue;
                    object value = null;
                    zxingResult.ResultMetadata?.TryGetValue(ResultMetadataType.ORIENTATION, out value);
                    if (value is int)
                    {
                        rotationValue = (int)value;
                        rotation = rotationValue;
                    }

                    ResultPoint[] pointResult = zxingResult.ResultPoints;
                    // Builds the same two-point box as Decode, so each result needs at least two
                    // ResultPoints.
                    PointF[] pointFResult = new PointF[4]
                    {
                        new PointF(pointResult[0].X, pointResult[0].Y),
                        new PointF(pointResult[1].X, pointResult[0].Y),
                        new PointF(pointResult[1].X, pointResult[1].Y),
                        new PointF(pointResult[0].X, pointResult[1].Y)
                    };

                    zxingResults[i] = new BarcodeDecodeResult(zxingResult.Text, encoding, rotation, pointFResult);
                }
                return zxingResults;
            }
            else
                return Array.Empty<BarcodeDecodeResult>();
        }
    }
}

/*
 * Runs ZXing.Net over an ImageSharp Rgba32 image and turns each hit into the library's cnthqe
 * result. Both methods build the same format list from readerOptions.ExpectBarcodeTypes, mapping
 * only the Code 128 and QR Code flags. They configure a reader from the caller's tryHarder,
 * autoRotate, tryInverted and pureBarcode flags, then convert the format, any confidence and the
 * corner points. DecodeSingle returns at most one result, and DecodeMultiple returns an array
 * sized to ZXing's result count. Both return an empty array when ZXing reports nothing. Corners
 * form an axis-aligned box built from two of ZXing's result points.
 */
using System;
using System.Collections.Generic;

using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Provides bridges between DrabeRelcode and the ZXing.NET library for barcode detection.
    /// </summary>
    internal class ZXingBarcodeBridge
    {
        /// <summary>
        /// Decodes with a single reader.Decode call, so at most one barcode is reported even if the
        /// image holds several.
        /// </summary>
        static internal cnthqe[] DecodeSingle(SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image, bool tryHarder = true, bool autoRotate = true, bool tryInverted = true, bool pureBarcode = false, BarcodeReaderOptions readerOptions = null)
        {
            var formats = new List<ZXing.BarcodeFormat>();
            // With null readerOptions no formats are added and PossibleFormats is passed as an
            // empty list; bits of ExpectBarcodeTypes other than Code128 and QRCode never reach
            // ZXing.
            if (readerOptions != null)
            {
                if ((readerOptions.ExpectBarcodeTypes & BarcodeEncoding.Code128) == BarcodeEncoding.Code128) formats.Add(ZXing.BarcodeFormat.CODE_128);
                if ((readerOptions.ExpectBarcodeTypes & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode) formats.Add(ZXing.BarcodeFormat.QR_CODE);
            }

            // AssumeMSICheckDigit, AssumeGS1 and UseCode39ExtendedMode come from comparing
            // cntiik.hvdwhi values with zero, so callers cannot set them through this method.
            var reader = new ZXing.ImageSharp.BarcodeReader<SixLabors.ImageSharp.PixelFormats.Rgba32>
            {
                AutoRotate = autoRotate,
                Options = new ZXing.Common.DecodingOptions
                {
                    TryHarder = tryHarder,
                    TryInverted = tryInverted,
                    PureBarcode = pureBarcode,
                    PossibleFormats = formats,
                    AssumeMSICheckDigit = cntiik.hvdwhi(0) != 0,
                    AssumeGS1 = cntiik.hvdwhi(1) != 0,
                    UseCode39ExtendedMode = cntiik.hvdwhi(1) != 0
                }
            };

            var result = reader.Decode(image);

            if (result != null)
            {
                // Any ZXing format other than CODE_128 or QR_CODE leaves encoding at the
                // BarcodeEncoding default value.
                var encoding = default(DrabeRelCode.BarcodeEncoding);
                if (result.BarcodeFormat == ZXing.BarcodeFormat.CODE_128)
                {
                    encoding = DrabeRelCode.BarcodeEncoding.Code128;
                }
                else if (result.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE)
                {
                    encoding = DrabeRelCode.BarcodeEncoding.QRCode;
                }

                // Confidence stays null unless ZXing's metadata holds a CONFIDENCE entry boxed as
                // int; values of other types are ignored.
                float? confidence = default;
                if (result.ResultMetadata.TryGetValue(ZXing.ResultMetadataType.CONFIDENCE, out var metadataValue))
                {
                    if (metadataValue is int confidenceValue)
                    {
                        confidence = confidenceValue;
                    }
                }

                // Point hvdwhi(1) supplies the first corner and point hvdwhi(0) the third, and the
                // other two corners mix one point's X with the other's Y. ResultPoints must
                // therefore hold entries at both indices.
                var resultPoints = result.ResultPoints;
                var corners = new IronSoftware.Drawing.PointF[]
                {
                    new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(1)].X, resultPoints[cntiik.hvdwhi(1)].Y),
                    new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(0)].X, resultPoints[cntiik.hvdwhi(1)].Y),
                    new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(0)].X, resultPoints[cntiik.hvdwhi(0)].Y),
                    new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(1)].X, resultPoints[cntiik.hvdwhi(0)].Y),
                };

                return new cnthqe[]
                {
                    new cnthqe(
                        result.Text,
                        encoding,
                        confidence,
                        corners
                    )
                };
            }

            return Array.Empty<cnthqe>();
        }

        /// <summary>
        /// Uses the same format mapping and reader configuration as DecodeSingle, but calls
        /// reader.DecodeMultiple so several barcodes can be returned.
        /// </summary>
        static internal cnthqe[] DecodeMultiple(SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image, bool tryHarder = true, bool autoRotate = true, bool tryInverted = true, bool pureBarcode = false, BarcodeReaderOptions readerOptions = null)
        {
            var formats = new List<ZXing.BarcodeFormat>();
            if (readerOptions != null)
            {
                if ((readerOptions.ExpectBarcodeTypes & BarcodeEncoding.Code128) == BarcodeEncoding.Code128) formats.Add(ZXing.BarcodeFormat.CODE_128);
                if ((readerOptions.ExpectBarcodeTypes & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode) formats.Add(ZXing.BarcodeFormat.QR_CODE);
            }

            var reader = new ZXing.ImageSharp.BarcodeReader<SixLabors.ImageSharp.PixelFormats.Rgba32>
            {
                AutoRotate = autoRotate,
                Options = new ZXing.Common.DecodingOptions
                {
                    TryHarder = tryHarder,
                    TryInverted = tryInverted,
                    PureBarcode = pureBarcode,
                    PossibleFormats = formats,
                    AssumeMSICheckDigit = cntiik.hvdwhi(0) != 0,
                    AssumeGS1 = cntiik.hvdwhi(1) != 0,
                    UseCode39ExtendedMode = cntiik.hvdwhi(1) != 0
                }
            };

            var results = reader.DecodeMultiple(image);

            if (results != null)
            {
                // Each result goes into the slot matching its loop index; the loop starts at
                // hvdwhi(1) and steps by hvdwhi(0), and any slot it does not reach keeps the
                // default null.
                var barcodes = new cnthqe[results.Length];
                for (int index = cntiik.hvdwhi(1); index < results.Length; index += cntiik.hvdwhi(0))
                {
                    var result = results[index];
                    // Converts the format, confidence and corners the same way DecodeSingle does.
                    var encoding = default(DrabeRelCode.BarcodeEncoding);
                    if (result.BarcodeFormat == ZXing.BarcodeFormat.CODE_128)
                    {
                        encoding = DrabeRelCode.BarcodeEncoding.Code128;
                    }
                    else if (result.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE)
                    {
                        encoding = DrabeRelCode.BarcodeEncoding.QRCode;
                    }

                    float? confidence = default;
                    if (result.ResultMetadata.TryGetValue(ZXing.ResultMetadataType.CONFIDENCE, out var metadataValue))
                    {
                        if (metadataValue is int confidenceValue)
                        {
                            confidence = confidenceValue;
                        }
                    }

                    var resultPoints = result.ResultPoints;
                    var corners = new IronSoftware.Drawing.PointF[]
                    {
                        new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(1)].X, resultPoints[cntiik.hvdwhi(1)].Y),
                        new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(0)].X, resultPoints[cntiik.hvdwhi(1)].Y),
                        new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(0)].X, resultPoints[cntiik.hvdwhi(0)].Y),
                        new IronSoftware.Drawing.PointF(resultPoints[cntiik.hvdwhi(1)].X, resultPoints[cntiik.hvdwhi(0)].Y),
                    };

                    barcodes[index] = new cnthqe(
                        result.Text,
                        encoding,
                        confidence,
                        corners
                    );
                }
                return barcodes;
            }

            // A null result array from ZXing becomes an empty array, so callers never receive null
            // from this method.
            return Array.Empty<cnthqe>();
        }
    }
}

/*
 * Decodes barcodes from an RGBA ImageSharp image along two paths. DecodeFirst and DecodeAll pack
 * their boolean switches and two derived flags into a seven-element array and pass it, with the
 * expected encodings, to the shared ReaderClient.Instance; DecodeFirst then trims the outcome to
 * one entry. DecodeIMCode and DecodeIMMultiCode instead build a ZXing ImageSharp reader whose
 * possible formats can hold only MSI and Intelligent Mail. They map each ZXing result into a
 * DecodedBarcode with its encoding, orientation and a box built from two result points. No state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using DrabeRelCode;
using DrabeRelCode.ReaderInternals;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using ZXing;
using ZXing.Common;
using ZXing.ImageSharp;
using BarcodeFormat = ZXing.BarcodeFormat;

namespace Iron.BarCode.Extensions
{
    internal class BarcodeDecoder
    {

        /// <summary>
        /// Returns at most one barcode: a one-element array holding the first entry of a decode
        /// call when the first call finds anything, otherwise an empty array.
        /// </summary>
        internal static DecodedBarcode[] DecodeFirst(Image<Rgba32> image, bool tryHarder, bool decodeOption1 = true, bool decodeOption2 = true, bool decodeOption3 = true, bool decodeOption4 = true, bool decodeOption5 = false, BarcodeReaderOptions options = null)
        {
            // Extended Code 39 mode is on only when options are given and ask for it; with null
            // options it stays false.
            var crossMethod = options != null && options.UseCode39ExtendedMode;
            var single = false;
            // The flag order is positional for DecodeBarcodes: the five decode options, then the
            // Code 39 flag, then the single flag, which is always false on this path.
            bool[] args = new[] { decodeOption1, decodeOption2, decodeOption3, decodeOption4, decodeOption5, crossMethod, single };
            // With no options every encoding is expected; otherwise the caller's
            // ExpectBarcodeTypes wins, even if it is narrower.
            var expectedTypes = BarcodeEncoding.All;
            if (options != null)
            {
                expectedTypes = options.ExpectBarcodeTypes;
            }
            var decodedResult = ReaderClient.Instance.DecodeBarcodes(image, args, tryHarder, expectedTypes);
            if (decodedResult != null && decodedResult.Length > 0)
            {
                var BarcodeResults = ReaderClient.Instance.DecodeBarcodes(image, args, tryHarder, expectedTypes);
                return new[] { BarcodeResults[0] };
            }
            else
            {
                return Array.Empty<DecodedBarcode>();
            }
        }

        /// <summary>
        /// Returns every barcode the shared reader reports, passing its array through unchanged.
        /// </summary>
        internal static DecodedBarcode[] DecodeAll(Image<Rgba32> image, bool tryHarder, bool decodeOption1 = true, bool decodeOption2 = true, bool decodeOption3 = true, bool decodeOption4 = true, bool decodeOption5 = false, BarcodeReaderOptions options = null)
        {

            var crossMethod = options != null && options.UseCode39ExtendedMode;
            var single = false;
            // Unlike DecodeFirst, the last flag follows the options: it is true exactly when
            // RemoveFalsePositive is off, and false when options are null.
            if (options != null)
                single = !options.RemoveFalsePositive;
            bool[] args = new[] { decodeOption1, decodeOption2, decodeOption3, decodeOption4, decodeOption5, crossMethod, single };
            var expectedTypes = BarcodeEncoding.All;
            if (options != null)
            {
                expectedTypes = options.ExpectBarcodeTypes;
            }
            var reader = ReaderClient.Instance.DecodeBarcodes(image, args, tryHarder, expectedTypes);
            return reader;
        }

        /// <summary>
        /// Finds a single MSI or Intelligent Mail barcode with ZXing; on no match it returns one
        /// DecodedBarcode with empty text rather than an empty array.
        /// </summary>
        internal static DecodedBarcode[] DecodeIMCode(Image<Rgba32> image, bool tryHarder = true, bool autoRotate = true, bool tryInverted = true, bool pureBarcode = false, BarcodeReaderOptions options = null)
        {
            var possibleBarcodeTypes = new List<BarcodeFormat>();

            // Each format is added only if its bit is fully set in ExpectBarcodeTypes, so null
            // options leave the list empty.
            if (options != null)
            {
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.MSI)
                    == BarcodeEncoding.MSI)
                    possibleBarcodeTypes.Add(BarcodeFormat.MSI);
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.IntelligentMail)
                    == BarcodeEncoding.IntelligentMail)
                    possibleBarcodeTypes.Add(BarcodeFormat.IMB);
            }
            var barcodeReader = new ZXing.ImageSharp.BarcodeReader<Rgba32>();

            barcodeReader.AutoRotate = autoRotate;
            // MSI results are read as if they carry a check digit, and GS1 and extended Code 39
            // handling are switched off whatever the options say.
            barcodeReader.Options = new DecodingOptions
            {
                TryHarder = tryHarder,
                TryInverted = tryInverted,
                PureBarcode = pureBarcode,
                PossibleFormats = possibleBarcodeTypes,
                AssumeMSICheckDigit = true,
                AssumeGS1 = false,
                UseCode39ExtendedMode = false
            };

            var zxResult = barcodeReader.Decode(image);

            if (zxResult != null)
            {
                // Any format other than MSI or IMB is reported as BarcodeEncoding.None.
                var singleType = BarcodeEncoding.None;
                if ((zxResult.BarcodeFormat) == BarcodeFormat.MSI)
                    singleType = BarcodeEncoding.MSI;
                else if ((zxResult.BarcodeFormat) == BarcodeFormat.IMB)
                    singleType = BarcodeEncoding.IntelligentMail;

                float? toUpright = null;
                object value = null;
                // The orientation is kept only when ZXing stores it as a boxed int; a missing key
                // or missing metadata leaves toUpright null.
                zxResult.ResultMetadata?.TryGetValue(ResultMetadataType.ORIENTATION, out value);
                if (value is int)
                {
                    int val = (int)value;
                    toUpright = (float)val;
                }

                var points = zxResult.ResultPoints;


                // Only the first two result points are used, taken as opposite corners of an
                // axis-aligned box in clockwise order; for points (10,20) and (110,60) the corners
                // are (10,20), (110,20), (110,60), (10,60).
                var regionArray = new IronSoftware.Drawing.PointF[4] {new IronSoftware.Drawing.PointF(points[0].X, points[0].Y),
                                                       new IronSoftware.Drawing.PointF(points[1].X, points[0].Y),
                                                       new IronSoftware.Drawing.PointF(points[1].X, points[1].Y),
                                                       new IronSoftware.Drawing.PointF(points[0].X, points[1].Y)};

                return new[] { new DecodedBarcode(zxResult.Text, singleType, toUpright, regionArray) };
            }
            else
            {
                // The no-match result is a one-element array, which callers must tell apart from a
                // real decode by its empty text.
                return new[] { new DecodedBarcode("") };
            }
        }

        /// <summary>
        /// Same setup and result mapping as DecodeIMCode, but it collects every barcode ZXing finds
        /// and returns them in ZXing's order.
        /// </summary>
        internal static DecodedBarcode[] DecodeIMMultiCode(Image<Rgba32> image, bool tryHarder = true, bool autoRotate = true, bool tryInverted = true, bool pureBarcode = false, BarcodeReaderOptions options = null)
        {
            var possibleBarcodeTypes = new List<BarcodeFormat>();
            if (options != null)
            {
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.MSI)
                    == BarcodeEncoding.MSI)
                    possibleBarcodeTypes.Add(BarcodeFormat.MSI);
                if ((options.ExpectBarcodeTypes & BarcodeEncoding.IntelligentMail)
                    == BarcodeEncoding.IntelligentMail)
                    possibleBarcodeTypes.Add(BarcodeFormat.IMB);
            }
            var barcodeReader = new ZXing.ImageSharp.BarcodeReader<Rgba32>();
            barcodeReader.AutoRotate = autoRotate;
            barcodeReader.Options = new DecodingOptions
            {
                TryHarder = tryHarder,
                TryInverted = tryInverted,
                PureBarcode = pureBarcode,
                PossibleFormats = possibleBarcodeTypes,
                AssumeMSICheckDigit = true,
                AssumeGS1 = false,
                UseCode39ExtendedMode = false
            };

            var zxResult = barcodeReader.DecodeMultiple(image);

            if (zxResult != null)
            {
                // One DecodedBarcode is built per ZXing result, each with its own encoding,
                // orientation and two-point box.
                var results = new DecodedBarcode[zxResult.Length];

                for (int z = 0; z < zxResult.Length; z++)
                {
                    var result = zxResult[z];

                    var singleType = BarcodeEncoding.None;
                    if ((result.BarcodeFormat) == BarcodeFormat.MSI)
                        singleType = BarcodeEncoding.MSI;
                    else if ((result.BarcodeFormat) == BarcodeFormat.IMB)
                        singleType = BarcodeEncoding.IntelligentMail;

                    float? toUpright = null;
                    object value = null;
                    result.ResultMetadata?.TryGetValue(ResultMetadataType.ORIENTATION, out value);
                    if (value is int)
                    {
                        int val = (int)value;
                        toUpright = (float)val;
                    }

                    var points = result.ResultPoints;


                    var regionArray = new IronSoftware.Drawing.PointF[4] { new IronSoftware.Drawing.PointF(points[0].X, points[0].Y),
                                                       new IronSoftware.Drawing.PointF(points[1].X, points[0].Y),
                                                       new IronSoftware.Drawing.PointF(points[1].X, points[1].Y),
                                                       new IronSoftware.Drawing.PointF(points[0].X, points[1].Y)};

                    results[z] = new DecodedBarcode(result.Text, singleType, toUpright, regionArray);
                }
                return results;
            }
            else
            {
                // Here no match gives an empty array, unlike the single-code path.
                return new DecodedBarcode[0];
            }
        }
    }
}

/*
 * Decodes QR and PDF417 barcodes from an RGBA image with ZXing's ImageSharp reader and turns each
 * ZXing result into a BarcodeResultRMS. Read and ReadMulti build the same reader configuration
 * from the caller's flags and the expected encodings in BarcodeReaderOptions. Read then calls
 * Decode and ReadMulti calls DecodeMultiple. For each result, the format is mapped to
 * BarcodeEncoding, an integer error-correction level is lifted into a nullable float, and the
 * result points are reduced by CornersFromPoints to an axis-aligned box. When nothing is decoded,
 * both readers return an empty array rather than null.
 */
using Iron.BarCode.Extensions;
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using DrabeRelCode.Results;
using IronSoftware.Drawing;
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Holds no state: every member is static, and each call builds its own ZXing reader.
    /// </summary>
    internal class _BarcodeReaderHelpers
    {
        /// <summary>
        /// Reads a single Barcode (Currently expects 1 barcode only)
        /// </summary>
        /// <param name="thresholdImage">Image to read</param>
        /// <returns>Array with optionally found barcodes</returns>
        internal static BarcodeResultRMS[] Read(
            SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> thresholdImage,
            bool tryHarder = true,
            bool autoRotate = true,
            bool tryInverted = true,
            bool unsafeDetectMultiAndSpecial = false,
            DrabeRelCode.BarcodeReaderOptions options = null)
        {

            // Only the QRCode and PDF417 flags are translated. With options null or neither flag
            // set, this list stays empty, and ZXing alone decides which formats it tries.
            var possibleFormats = new List<ZXing.BarcodeFormat>();

            if (options != null)
            {                
                if (options.ExpectBarcodeTypes.HasFlag(BarcodeEncoding.QRCode))
                {
                    possibleFormats.Add(ZXing.BarcodeFormat.QR_CODE);
                }                
                if (options.ExpectBarcodeTypes.HasFlag(BarcodeEncoding.PDF417))
                {
                    possibleFormats.Add(ZXing.BarcodeFormat.PDF_417);
                }

            }

            // AutoRotate lets ZXing also try the image rotated. PureBarcode comes from
            // unsafeDetectMultiAndSpecial. The MSI, GS1 and Code 39 settings only matter if ZXing
            // decodes one of those formats.
            var zxingIsolatedReader =
                   new ZXing.ImageSharp.BarcodeReader<SixLabors.ImageSharp.PixelFormats.Rgba32>
                   {
                       AutoRotate = autoRotate,
                       Options = new ZXing.Common.DecodingOptions
                       {
                                 TryHarder = tryHarder ,
                                 TryInverted = tryInverted ,
                                 PureBarcode = unsafeDetectMultiAndSpecial,
                                 PossibleFormats = possibleFormats,
                                 AssumeMSICheckDigit = true,
                                 AssumeGS1 = false,
                                 UseCode39ExtendedMode = false,
                       }
                   };

            // Decode returns null when it finds no barcode, which leads to the empty-array branch
            // below.
            var singleBarcodeResult = zxingIsolatedReader.Decode(thresholdImage);

            if (singleBarcodeResult != null)
            {
                // Formats other than QR and PDF417 keep the enum's default value, because only
                // those two are mapped.
                var barcodeEncoding = default(BarcodeEncoding);
                if (singleBarcodeResult.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE)
                {
                    barcodeEncoding = BarcodeEncoding.QRCode;
                }
                else if (singleBarcodeResult.BarcodeFormat == ZXing.BarcodeFormat.PDF_417)
                {
                    barcodeEncoding = BarcodeEncoding.PDF417;
                }
                // Despite the PDF417 name, this holds the error-correction level for either
                // format, QR included, whenever the metadata carries an int.
                float? pdf417MetaDateCorrection = null;
                object level = null;
                // The null-conditional skips the lookup when ZXing supplied no metadata; level
                // then stays null and so does the correction value.
                singleBarcodeResult.ResultMetadata?.TryGetValue(ZXing.ResultMetadataType.ERROR_CORRECTION_LEVEL, out level);
                // Only a boxed int is used. A level stored as any other type leaves the correction
                // value null. For example, a level of 2 becomes 2.0f.
                if (level is int)
                {
                    var cl = (int)level;
                    pdf417MetaDateCorrection = cl;
                }


                // The corners form an axis-aligned box around all result points, e.g.
                // points (10,20), (50,20) and (10,60) give TL (10,20), TR (50,20), BR (50,60), BL (10,60).
                // Null result points are skipped.
                var RP = singleBarcodeResult.ResultPoints;
                var corners = CornersFromPoints(RP);

                // A single result is still returned as a one-element array, so callers handle Read
                // and ReadMulti the same way.
                return new[] { new BarcodeResultRMS(singleBarcodeResult.Text, barcodeEncoding, pdf417MetaDateCorrection, corners) }; ;

            }
            else
            {
                return Array.Empty<BarcodeResultRMS>();
            }
        }

        /// <summary>
        /// Reads multiple Barcodes
        /// </summary>
        /// <param name="thresholdImage">Image to read</param>
        /// <returns>Array with optionally found barcodes</returns>
        internal static BarcodeResultRMS[] ReadMulti(
            SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> thresholdImage,
            bool tryHarder = true,
            bool autoRotate = true,
            bool tryInverted = true,
            bool unsafeDetectMultiAndSpecial = false,
            DrabeRelCode.BarcodeReaderOptions options = null)
        {
            var possibleFormats = new List<ZXing.BarcodeFormat>();

            if (options != null)
            {
                if (options.ExpectBarcodeTypes.HasFlag(BarcodeEncoding.QRCode))
                {
                    possibleFormats.Add(ZXing.BarcodeFormat.QR_CODE);
                }
                if (options.ExpectBarcodeTypes.HasFlag(BarcodeEncoding.PDF417))
                {
                    possibleFormats.Add(ZXing.BarcodeFormat.PDF_417);
                }
            }

            var zxingIsolatedReader =
                   new ZXing.ImageSharp.BarcodeReader<SixLabors.ImageSharp.PixelFormats.Rgba32>
                   {
                       AutoRotate = autoRotate,

                       Options = new ZXing.Common.DecodingOptions
                       {
                           TryHarder = tryHarder,
                           TryInverted = tryInverted,
                           PureBarcode = unsafeDetectMultiAndSpecial,
                           PossibleFormats = possibleFormats,
                           AssumeMSICheckDigit = true,
                           AssumeGS1 = false,
                           UseCode39ExtendedMode = false,
                       }
                   };

            // A null from DecodeMultiple is mapped to an empty array below, matching Read.
            var singleBarcodeResults = zxingIsolatedReader.DecodeMultiple(thresholdImage);

            if (singleBarcodeResults != null)
            {
                // One slot per ZXing result, filled in ZXing's order, so index i here matches
                // index i of the ZXing results.
                var parsedResults = new BarcodeResultRMS[singleBarcodeResults.Length];

                for (int i = 0; i < singleBarcodeResults.Length; i += 1)
                {
                    var singleBarcodeResult = singleBarcodeResults[i];

                    // Each result is mapped on its own, so one call can return a mix of QR and
                    // PDF417 results.
                    var barcodeEncoding = default(BarcodeEncoding);
                    if (singleBarcodeResult.BarcodeFormat == ZXing.BarcodeFormat.QR_CODE)
                    {
                        barcodeEncoding = BarcodeEncoding.QRCode;
                    }
                    else if (singleBarcodeResult.BarcodeFormat == ZXing.BarcodeFormat.PDF_417)
                    {
                        barcodeEncoding = BarcodeEncoding.PDF417;
                    }
                    float? pdf417MetaDateCorrection = null;
                    object level = null;
                    singleBarcodeResult.ResultMetadata?.TryGetValue(ZXing.ResultMetadataType.ERROR_CORRECTION_LEVEL, out level);
                    if (level is int)
                    {
                        var cl = (int)level;
                        pdf417MetaDateCorrection = cl;
                    }


                    // The corner box is built the same way as in Read, around all result
                    // points.
                    var RP = singleBarcodeResult.ResultPoints;
                    var corners = CornersFromPoints(RP);

                    // Every slot is assigned, so the returned array has no null entries.
                    parsedResults[i] = new BarcodeResultRMS(singleBarcodeResult.Text, barcodeEncoding, pdf417MetaDateCorrection, corners);
                }
                return parsedResults;

            }
            else
            {
                return Array.Empty<BarcodeResultRMS>();
            }
        }

        /// <summary>
        /// Takes the smallest and largest X and Y over the non-null points. It returns four corners
        /// in the order top-left, top-right, bottom-right, bottom-left, with Y growing downward as
        /// in image coordinates.
        /// </summary>
        private static IronSoftware.Drawing.PointF[] CornersFromPoints(ZXing.ResultPoint[] RP)
        {
            // Starting the minimums at float.MaxValue and the maximums at float.MinValue lets the
            // first point set all four bounds. A single point (5,7) therefore gives all four
            // corners at (5,7). With no non-null points, the starting values survive, and the
            // corners are made of those extreme values rather than a real box.
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var p in RP)
            {
                if (p == null) continue;
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            // The corners come back as a new four-element array, which each BarcodeResultRMS
            // receives as its own.
            return new IronSoftware.Drawing.PointF[]
            {
                new IronSoftware.Drawing.PointF(minX, minY),//TL
                new IronSoftware.Drawing.PointF(maxX, minY),//TR
                new IronSoftware.Drawing.PointF(maxX, maxY),//BR
                new IronSoftware.Drawing.PointF(minX, maxY) //BL
            };
        }
    }
}

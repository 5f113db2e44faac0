/*
 * Reads barcodes from in-memory images. The entry points ReadImages and ReadDocuments hand each
 * input to bydhyd or bydhyf, either in parallel or in sequence. They stamp each result with its
 * 1-based input position under a lock on one shared list, then sort the list by page. ReadImage is
 * the core path for one image: it calls License.omrfcd, checks the expected types, records the
 * size, crops, prepares the image with rnfees.wdkbot and then dispatches on ScanMode and Speed.
 * The readers all end in Decode, whose rnfefa items ToBarcodeResults turns into BarcodeResult
 * objects with corner points, a cropped image and a rotation. Every option getter falls back to a
 * fixed default when Options is null, so the parameterless constructor is usable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SixLabors.ImageSharp.Processing;
using ImageSharp = SixLabors.ImageSharp;
using ImageSharpDrawingProcessing = SixLabors.ImageSharp.Drawing.Processing;
using ImageSharpProcessing = SixLabors.ImageSharp.Processing;
using DrabeRelCode.Exceptions;
using IronDrawing = IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal sealed partial class BarcodeImageScanner
    {
        /// <summary>
        /// Null when the parameterless constructor is used; every getter below then returns its own
        /// default instead of failing.
        /// </summary>
        private DrabeRelCode.BarcodeReaderOptions Options
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the constructors; ReadImage takes the MachineLearningScan path only when
        /// this is true, and otherwise falls back to ReadBySpeed.
        /// </summary>
        private readonly bool machineLearningEnabled;

        /// <summary>
        /// Backing field for ImageWidth; ReadImage overwrites it with the width of the image it was
        /// last given, measured before cropping.
        /// </summary>
        private int imageWidth;

        /// <summary>
        /// Backing field for ImageHeight; written alongside imageWidth by ReadImage before any crop
        /// is applied.
        /// </summary>
        private int imageHeight;

        /// <summary>
        /// False without options, so ReadImages, ReadDocuments and ReadImagePages then run
        /// sequentially.
        /// </summary>
        private bool IsMultithreaded
        {
            get
            {
                if (Options != null)
                {
                    return Options.Multithreaded;
                }
                return false;
            }
        }

        /// <summary>
        /// Falls back to 4 when there are no options or the value is not positive; for example 0
        /// gives 4, while 8 gives 8.
        /// </summary>
        private int MaxThreads
        {
            get
            {
                if (Options == null || Options.MaxParallelThreads <= 0)
                {
                    return 4;
                }
                return Options.MaxParallelThreads;
            }
        }

        /// <summary>
        /// A rectangle with zero width or zero height counts as no crop, so CropToArea gets null
        /// and returns the image unchanged.
        /// </summary>
        private IronDrawing.Rectangle CropArea
        {
            get
            {
                IronDrawing.Rectangle rectangle = Options?.CropArea;
                if (rectangle != null && (rectangle.Height == 0 || rectangle.Width == 0))
                {
                    rectangle = null;
                }
                return rectangle;
            }
        }

        /// <summary>
        /// Controls whether every frame is read in ReadImagePages, whether Decode uses its
        /// multi-result calls, and whether detections are cut to one.
        /// </summary>
        private bool ExpectMultipleBarcodes
        {
            get
            {
                if (Options != null)
                {
                    return Options.ExpectMultipleBarcodes;
                }
                return false;
            }
        }

        /// <summary>
        /// Defaults to BarcodeEncoding.All; EnsureReadable checks this value before any decoding is
        /// done.
        /// </summary>
        private DrabeRelCode.BarcodeEncoding ExpectedBarcodeTypes
        {
            get
            {
                return Options?.ExpectBarcodeTypes ?? DrabeRelCode.BarcodeEncoding.All;
            }
        }

        /// <summary>
        /// Null without options; ReadBySpeed then falls through to ReadBasic, and the Try* flags
        /// below all come out true.
        /// </summary>
        private DrabeRelCode.ReadingSpeed? Speed
        {
            get
            {
                return Options?.Speed;
            }
        }

        /// <summary>
        /// Defaults to true when there are no options, unlike most flags here, which default to
        /// false.
        /// </summary>
        private bool UseCode39ExtendedMode
        {
            get
            {
                if (Options != null)
                {
                    return Options.UseCode39ExtendedMode;
                }
                return true;
            }
        }

        /// <summary>
        /// Defaults to false when there are no options.
        /// </summary>
        private bool RemoveFalsePositive
        {
            get
            {
                if (Options != null)
                {
                    return Options.RemoveFalsePositive;
                }
                return false;
            }
        }

        /// <summary>
        /// Non-null only when Options is a PdfBarcodeReaderOptions; any other options type yields
        /// null.
        /// </summary>
        private string PdfPassword
        {
            get
            {
                string result = null;
                if (Options is DrabeRelCode.PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                {
                    result = pdfBarcodeReaderOptions?.Password;
                }
                return result;
            }
        }

        /// <summary>
        /// Stays 11 unless Options is a PdfBarcodeReaderOptions with DPI above zero; for example
        /// DPI 0 gives 11, while DPI 300 gives 300.
        /// </summary>
        private int PdfDpi
        {
            get
            {
                int result = 11;
                if (Options is DrabeRelCode.PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                {
                    result = ((pdfBarcodeReaderOptions != null && pdfBarcodeReaderOptions.DPI > 0) ? pdfBarcodeReaderOptions.DPI : result);
                }
                return result;
            }
        }

        /// <summary>
        /// Only a Scale strictly above 1.0 is passed through; 1.0, 0.5 or any non-PDF options all
        /// yield 0.0.
        /// </summary>
        private double PdfScale
        {
            get
            {
                double result = 0.0;
                if (Options is DrabeRelCode.PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                {
                    result = ((pdfBarcodeReaderOptions.Scale > 1.0) ? pdfBarcodeReaderOptions.Scale : result);
                }
                return result;
            }
        }

        /// <summary>
        /// Null for non-PDF options; ToPageIndexes turns these 1-based numbers into 0-based
        /// indexes.
        /// </summary>
        private IEnumerable<int> PdfPageNumbers
        {
            get
            {
                IEnumerable<int> result = null;
                if (Options is DrabeRelCode.PdfBarcodeReaderOptions pdfBarcodeReaderOptions)
                {
                    result = pdfBarcodeReaderOptions?.PageNumbers;
                }
                return result;
            }
        }

        /// <summary>
        /// The null-coalescing default means this never returns null, so the HasValue check in
        /// ReadImage always passes.
        /// </summary>
        private DrabeRelCode.BarcodeScanMode? ScanMode
        {
            get
            {
                return Options?.ScanMode ?? DrabeRelCode.BarcodeScanMode.Auto;
            }
        }

        /// <summary>
        /// Detections below this threshold are handed to rnfeen.vwnkiw and filtered there; the
        /// default is 0.1 when there are no options.
        /// </summary>
        private double ConfidenceThreshold
        {
            get
            {
                if (Options != null)
                {
                    return Options.ConfidenceThreshold;
                }
                return 0.1;
            }
        }

        /// <summary>
        /// Written by ReadImage on each call; with parallel reads it holds whichever image was
        /// recorded last.
        /// </summary>
        internal int ImageWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
            }
        }

        internal int ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
            }
        }

        /// <summary>
        /// Leaves Options null, so every option getter uses its built-in default.
        /// </summary>
        internal BarcodeImageScanner(bool machineLearningEnabled = false)
        {
            this.machineLearningEnabled = machineLearningEnabled;
        }

        /// <summary>
        /// Options may still be null here; the getters handle that the same way as the
        /// parameterless constructor.
        /// </summary>
        internal BarcodeImageScanner(DrabeRelCode.BarcodeReaderOptions options, bool machineLearningEnabled = false)
        {
            Options = options;
            this.machineLearningEnabled = machineLearningEnabled;
        }

        /// <summary>
        /// Each input's results get PageNumber equal to its position plus one, so the second input
        /// yields page 2; an empty input gives an empty array.
        /// </summary>
        internal DrabeRelCode.BarcodeResult[] ReadImages(IEnumerable<object> inputs)
        {
            List<DrabeRelCode.BarcodeResult> results = new List<DrabeRelCode.BarcodeResult>();
            // Materialised once so that the index handed to each worker refers to the same element
            // for the whole run.
            object[] pageObjects = inputs.ToArray();

            if (IsMultithreaded)
            {
                // Workers may finish in any order and append concurrently, which is why
                // ReadImageAt locks the list and the result is sorted afterwards.
                Parallel.ForEach(Enumerable.Range(0, pageObjects.Count()), new ParallelOptions
                {
                    MaxDegreeOfParallelism = MaxThreads,
                }, delegate (int index)
                {
                    ReadImageAt(results, index, pageObjects);
                });
            }
            else
            {
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    ReadImageAt(results, i, pageObjects);
                }
            }
            // OrderBy is a stable sort, so results that share a page keep the order in which their
            // single worker added them.
            return results.OrderBy((r) => r.PageNumber).ToArray();
        }

        /// <summary>
        /// Same flow as ReadImages, except that each input is handed to bydhyf through
        /// ReadDocumentAt.
        /// </summary>
        internal DrabeRelCode.BarcodeResult[] ReadDocuments(IEnumerable<object> inputs)
        {
            List<DrabeRelCode.BarcodeResult> results = new List<DrabeRelCode.BarcodeResult>();
            object[] pageObjects = inputs.ToArray();

            if (IsMultithreaded)
            {
                Parallel.ForEach(Enumerable.Range(0, pageObjects.Count()), new ParallelOptions
                {
                    MaxDegreeOfParallelism = MaxThreads,
                }, delegate (int index)
                {
                    ReadDocumentAt(results, index, pageObjects);
                });
            }
            else
            {
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    ReadDocumentAt(results, i, pageObjects);
                }
            }
            return results.OrderBy((r) => r.PageNumber).ToArray();
        }

        /// <summary>
        /// Any page number set by bydhyf is overwritten with the input's position, so a multi-page
        /// input puts every result on one page number.
        /// </summary>
        private void ReadDocumentAt(List<DrabeRelCode.BarcodeResult> results, int index, object[] pageObjects)
        {
            object input = pageObjects[index];
            DrabeRelCode.BarcodeResult[] pageResults = bydhyf(input);
            foreach (DrabeRelCode.BarcodeResult barcodeResult in pageResults)
            {
                // List<T> is not safe for concurrent writes, and Parallel.ForEach calls this from
                // several threads at once.
                lock (results)
                {
                    barcodeResult.PageNumber = index + 1;
                    results.Add(barcodeResult);
                }
            }
        }

        /// <summary>
        /// Mirrors ReadDocumentAt, but reads through bydhyd; here too PageNumber is the input
        /// position plus one.
        /// </summary>
        private void ReadImageAt(List<DrabeRelCode.BarcodeResult> results, int index, object[] pageObjects)
        {
            object input = pageObjects[index];
            DrabeRelCode.BarcodeResult[] pageResults = bydhyd(input);
            foreach (DrabeRelCode.BarcodeResult barcodeResult in pageResults)
            {
                lock (results)
                {
                    barcodeResult.PageNumber = index + 1;
                    results.Add(barcodeResult);
                }
            }
        }

        /// <summary>
        /// Expects at least one image, because images[0] is read directly when multiple barcodes
        /// are not expected; in that case later frames are ignored.
        /// </summary>
        private DrabeRelCode.BarcodeResult[] ReadImagePages(List<ImageSharp.Image<ImageSharp.PixelFormats.Rgba32>> images)
        {
            List<DrabeRelCode.BarcodeResult> results = new List<DrabeRelCode.BarcodeResult>();

            if (ExpectMultipleBarcodes)
            {
                if (IsMultithreaded)
                {
                    Parallel.ForEach(Enumerable.Range(0, images.Count), new ParallelOptions
                    {
                        MaxDegreeOfParallelism = MaxThreads,
                    }, delegate (int index)
                    {
                        // Each parallel worker reads a separate frame; the results are merged
                        // under the lock in ReadImagePage.
                        ReadImagePage(results, index, images[index]);
                    });
                }
                else
                {
                    for (int i = 0; i < images.Count; i++)
                    {
                        ReadImagePage(results, i, images[i]);
                    }
                }
            }
            else
            {
                ReadImagePage(results, 0, images[0]);
            }
            return results.OrderBy((r) => r.PageNumber).ToArray();
        }

        private void ReadImagePage(List<DrabeRelCode.BarcodeResult> results, int index, ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> pageImage)
        {
            // Reading works on a clone so the caller's frame is never altered by cropping or
            // preparation, and the clone is disposed afterwards.
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = pageImage.Clone())
            {
                DrabeRelCode.BarcodeResult[] pageResults = ReadImage(image);
                foreach (DrabeRelCode.BarcodeResult barcodeResult in pageResults)
                {
                    lock (results)
                    {
                        barcodeResult.PageNumber = index + 1;
                        results.Add(barcodeResult);
                    }
                }
            }
        }

        /// <summary>
        /// Converts 1-based page numbers to 0-based indexes, for example {1, 3} to {0, 2}; a null
        /// or empty sequence gives null rather than an empty array.
        /// </summary>
        private int[] ToPageIndexes(IEnumerable<int> pageNumbers)
        {
            int[] indexes = null;
            if (pageNumbers != null && pageNumbers.Count() > 0)
            {
                indexes = pageNumbers.Select((pageNumber) => pageNumber - 1).ToArray();
            }
            return indexes;
        }

        /// <summary>
        /// The page supplies both the image (jbmavx) and the page number (jbmawa), so PDF results
        /// keep their real page numbers.
        /// </summary>
        private void ReadPdfPage(List<DrabeRelCode.BarcodeResult> results, rnfefc.vqlnuy page)
        {
            DrabeRelCode.BarcodeResult[] pageResults = ReadImage(page.jbmavx);
            foreach (DrabeRelCode.BarcodeResult barcodeResult in pageResults)
            {
                lock (results)
                {
                    // A result is kept if its text is non-empty after the character from
                    // rnfewk.wpckdb(63) is trimmed from both ends.
                    bool hasText = barcodeResult.Text.Trim((char)rnfewk.wpckdb(63)).Length > 0;
                    // A result without such text still survives if the mode is not OnlyBasicScan
                    // and it has four corner points.
                    if (hasText || (ScanMode.GetValueOrDefault() != DrabeRelCode.BarcodeScanMode.OnlyBasicScan && HasCornerPoints(barcodeResult)))
                    {
                        barcodeResult.PageNumber = page.jbmawa;
                        results.Add(barcodeResult);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a non-null result whose Points array has exactly four entries.
        /// </summary>
        private bool HasCornerPoints(DrabeRelCode.BarcodeResult barcodeResult)
        {
            if (barcodeResult != null && barcodeResult.Points.Length == 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds one result per decoded item. With a region, every item shares that region's crop
        /// and corners; without one, each item's bounds come from rnfees.wdkboq. A negative
        /// rotation, the default, selects rnfeev.fjjgws instead of the rotation-aware
        /// rnfeev.fjjgwt.
        /// </summary>
        private List<DrabeRelCode.BarcodeResult> ToBarcodeResults(rnfefa[] decodedBarcodes, ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, int attempt, ImageSharp.RectangleF? region = null, bool useWholeImage = false, int rotation = -1)
        {
            List<DrabeRelCode.BarcodeResult> results = new List<DrabeRelCode.BarcodeResult>();
            if (decodedBarcodes != null && decodedBarcodes.Count() > 0)
            {
                foreach (rnfefa decoded in decodedBarcodes)
                {
                    IronDrawing.PointF[] points;
                    ImageSharp.Rectangle? cropRegion;
                    if (region.HasValue)
                    {
                        // Casting to int truncates each value, so a region of (10.7, 20.2, 50.9,
                        // 30) crops at (10, 20, 50, 30), while the corner points keep the float
                        // values.
                        cropRegion = new ImageSharp.Rectangle((int)region.Value.X, (int)region.Value.Y, (int)region.Value.Width, (int)region.Value.Height);
                        points = GetCornerPoints(null, region);
                    }
                    else
                    {
                        // The same bounds feed both the crop and the corner points, so the cropped
                        // image and Points describe the same rectangle.
                        cropRegion = (ImageSharp.Rectangle)rnfees.wdkboq(decoded, image);
                        points = GetCornerPoints(null, (ImageSharp.RectangleF?)cropRegion);
                    }

                    DrabeRelCode.BarcodeResult barcodeResult = new DrabeRelCode.BarcodeResult
                    {
                        BarcodeType = decoded.syvtjx,
                        Value = decoded.syvtjw,
                        BinaryValue = Encoding.UTF8.GetBytes(decoded.syvtjw),
                        BarcodeImage = (IronDrawing.AnyBitmap)CropBarcodeImage(image, decoded, cropRegion, useWholeImage),
                        PageOrientation = rnfeev.fjjgwu(image),
                        Rotation = (Options != null && Options.AutoRotate && rotation >= 0) ? rnfeev.fjjgwt(decoded, rotation) : rnfeev.fjjgws(decoded),
                        Points = points
                    };
                    // Runs before the binary value is rebuilt, so that BinaryValue is computed
                    // from the cleaned value.
                    CleanValue(decoded, barcodeResult);
                    // If DrabeRelCode.GeneratedBarcode.wjxhnn throws, the exception is swallowed
                    // and the UTF-8 bytes set above remain as BinaryValue.
                    try
                    {
                        barcodeResult.BinaryValue = DrabeRelCode.GeneratedBarcode.wjxhnn(barcodeResult.Text);
                    }
                    catch
                    {
                    }
                    results.Add(barcodeResult);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns a rectangle only when the four keys checked below are present and the fourth
        /// maps to a value above zero; otherwise it returns null.
        /// </summary>
        internal ImageSharp.Rectangle? GetBounds(Dictionary<string, int> values)
        {
            if (values.ContainsKey(rnfewj.wpckcy(40150)) && values.ContainsKey(rnfewj.wpckcy(33777)) && values.ContainsKey(rnfewj.wpckcy(33444)) && values.ContainsKey(rnfewj.wpckcy(33463)) && values[rnfewj.wpckcy(33463)] > 0)
            {
                // The x and y values come from keys that the guard has confirmed, while width and
                // height are read from two other keys and fall back to 0 when absent.
                int x = values.ContainsKey(rnfewj.wpckcy(40150)) ? values[rnfewj.wpckcy(40150)] : 0;
                int y = values.ContainsKey(rnfewj.wpckcy(33777)) ? values[rnfewj.wpckcy(33777)] : 0;
                int width = values.ContainsKey(rnfewj.wpckcy(33513)) ? values[rnfewj.wpckcy(33513)] : 0;
                int height = values.ContainsKey(rnfewj.wpckcy(33522)) ? values[rnfewj.wpckcy(33522)] : 0;
                return new ImageSharp.Rectangle(x, y, width, height);
            }
            return null;
        }

        /// <summary>
        /// Acts only when the barcode type's integer value equals rnfewk.wpckdb(20). It then
        /// removes every occurrence of the string from rnfewj.wpckcy(33188) and then all control
        /// characters.
        /// </summary>
        private static void CleanValue(rnfefa decoded, DrabeRelCode.BarcodeResult barcodeResult)
        {
            if ((int)barcodeResult.BarcodeType == rnfewk.wpckdb(20))
            {
                barcodeResult.Value = barcodeResult.Value.Replace(rnfewj.wpckcy(33188), "");
                barcodeResult.Value = new string(barcodeResult.Value.Where((c) => !char.IsControl(c)).ToArray());
            }
        }

        /// <summary>
        /// A region, when given, wins over the dictionary; without a region, values must be
        /// non-null. Points come in the order top-left, top-right, bottom-left, bottom-right, not
        /// around the rectangle.
        /// </summary>
        internal IronDrawing.PointF[] GetCornerPoints(Dictionary<string, int> values, ImageSharp.RectangleF? region = null)
        {
            float? left;
            float? top;
            float? right;
            float? bottom;
            // For example, region (5, 10, 20, 8) gives (5,10), (25,10), (5,18) and (25,18).
            if (region.HasValue)
            {
                left = region.Value.X;
                top = region.Value.Y;
                right = region.Value.X + region.Value.Width;
                bottom = region.Value.Y + region.Value.Height;
            }
            else
            {
                left = values.ContainsKey(rnfewj.wpckcy(33215)) ? (float?)values[rnfewj.wpckcy(33215)] : null;
                top = values.ContainsKey(rnfewj.wpckcy(33164)) ? (float?)values[rnfewj.wpckcy(33164)] : null;
                right = values.ContainsKey(rnfewj.wpckcy(33172)) ? (float?)values[rnfewj.wpckcy(33172)] : null;
                bottom = values.ContainsKey(rnfewj.wpckcy(33181)) ? (float?)values[rnfewj.wpckcy(33181)] : null;
            }

            // A missing key leaves its side null, and then the whole result is null rather than a
            // partial set of points.
            if (left.HasValue && right.HasValue && top.HasValue && bottom.HasValue)
            {
                return new IronDrawing.PointF[]
                {
                    new IronDrawing.PointF(left.Value, top.Value),
                    new IronDrawing.PointF(right.Value, top.Value),
                    new IronDrawing.PointF(left.Value, bottom.Value),
                    new IronDrawing.PointF(right.Value, bottom.Value)
                };
            }
            return null;
        }

        /// <summary>
        /// With useWholeImage the same instance is returned, not a copy; every other path returns a
        /// new image that the caller owns.
        /// </summary>
        private static ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> CropBarcodeImage(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, rnfefa decoded, ImageSharp.Rectangle? region, bool useWholeImage)
        {
            if (useWholeImage)
            {
                return image;
            }

            // Right and Bottom must be strictly inside the image. On a 100-pixel-wide image, a
            // region at x 80 with width 20 has Right 100, so it falls through to the bounds path.
            if (region.HasValue && region.Value.Right < image.Width && region.Value.Bottom < image.Height)
            {
                return image.Clone(delegate (ImageSharpProcessing.IImageProcessingContext p)
                {
                    // The white background is applied before cropping, so the transparent pixels
                    // of the Rgba32 image come out white in the crop.
                    p.BackgroundColor(ImageSharp.Color.White).Crop(region.Value);
                });
            }

            IronDrawing.Rectangle bounds = rnfees.wdkboq(decoded, image);
            if (bounds != null)
            {
                return image.Clone(delegate (ImageSharpProcessing.IImageProcessingContext p)
                {
                    p.BackgroundColor(ImageSharp.Color.White).Crop(new ImageSharp.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height));
                });
            }
            // With no usable region and no bounds, an uncropped copy is returned, so the result
            // never shares the caller's image.
            return image.Clone();
        }

        /// <summary>
        /// Returns a new image in every case, so the caller can dispose the previous one. Each
        /// four-point result is painted white over its axis-aligned bounding box so that the next
        /// decode cannot see it again.
        /// </summary>
        private ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> ReadAndMaskBarcodes(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source, out List<DrabeRelCode.BarcodeResult> results, bool tryAlternate, int attempt = 0)
        {
            results = new List<DrabeRelCode.BarcodeResult>();
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = source.Clone())
            {
                // Decoding runs on a throwaway clone, so whatever Decode does to its input never
                // reaches the image that gets masked.
                results = ToBarcodeResults(Decode(image, tryAlternate), image, attempt);
            }

            if (results.Count > 0)
            {
                var brush = new ImageSharpDrawingProcessing.SolidBrush(ImageSharp.Color.White);
                using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = source.Clone())
                {
                    foreach (DrabeRelCode.BarcodeResult item in results)
                    {
                        if (item.Points != null && item.Points.Length == 4)
                        {
                            // The box is taken from the minimum and maximum of the points; for
                            // example (10,20), (60,20), (10,45), (60,45) gives the rectangle (10,
                            // 20, 50, 25).
                            float minX = item.Points.Min((IronDrawing.PointF p) => p.X);
                            float maxX = item.Points.Max((IronDrawing.PointF p) => p.X);
                            float minY = item.Points.Min((IronDrawing.PointF p) => p.Y);
                            float maxY = item.Points.Max((IronDrawing.PointF p) => p.Y);
                            float xWidth = maxX - minX;
                            float yHeight = maxY - minY;
                            var rectF = new ImageSharp.RectangleF(minX, minY, xWidth, yHeight);
                            image.Mutate((context) => ImageSharpDrawingProcessing.FillRectangleExtensions.Fill(context, brush, rectF));
                        }
                        else
                        {
                            // A result without exactly four points is logged and left unmasked; it
                            // still stays in results.
                            IronSoftware.Logger.Log("Points is not valid. Count of the points is required to 3.", System.ConsoleColor.Yellow);
                        }
                    }

                    // A clone is returned because the using block disposes the masked image when
                    // it ends.
                    return image.Clone();
                }
            }
            return source.Clone();
        }

        /// <summary>
        /// The first read at the original size is kept only when the shorter side is 80 or less.
        /// Above that, the 3x read's list replaces it, and if that list is empty and the shorter
        /// side exceeds 85, a 1.4x read is tried.
        /// </summary>
        private List<DrabeRelCode.BarcodeResult> ReadWithUpscaling(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source, bool tryAlternate, int attempt = 0)
        {
            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = source.Clone())
            {
                list = ToBarcodeResults(Decode(image, tryAlternate), image, attempt);
                // For example, a 100x200 image is read at 300x600, then at 140x280 if nothing is
                // found; a 60x200 image keeps only its original-size result.
                if (Math.Min(source.Width, source.Height) > 80)
                {
                    list = ReadScaled(image, 3f, tryAlternate, attempt);
                    if (list == null || list.Count == 0)
                    {
                        if (Math.Min(source.Width, source.Height) > 85)
                        {
                            list = ReadScaled(image, 1.4f, tryAlternate, attempt);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Tries the scales 1.5, 1.1 and 0.4 in order and stops at the first that yields any
        /// result; the first check always passes because the list has just been created.
        /// </summary>
        private List<DrabeRelCode.BarcodeResult> ReadWithRescaling(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source, bool tryAlternate, int attempt = 0)
        {
            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
            if (list == null || list.Count == 0)
            {
                list = ReadScaled(source, 1.5f, tryAlternate, attempt);
            }
            if (list == null || list.Count == 0)
            {
                list = ReadScaled(source, 1.1f, tryAlternate, attempt);
            }
            if (list == null || list.Count == 0)
            {
                list = ReadScaled(source, 0.4f, tryAlternate, attempt);
            }
            return list;
        }

        /// <summary>
        /// The results are built against the resized clone, so their corner points and cropped
        /// images are in the resized image's coordinates, not the source's.
        /// </summary>
        private List<DrabeRelCode.BarcodeResult> ReadScaled(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source, float scale, bool tryAlternate, int attempt = 0)
        {
            List<DrabeRelCode.BarcodeResult> list;
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> inputImage = source.Clone(delegate (ImageSharpProcessing.IImageProcessingContext p)
            {
                p.Resize(GetScaledSize(source, scale));
            }))
            {
                list = ToBarcodeResults(Decode(inputImage, tryAlternate), inputImage, attempt);
            }
            return list;
        }

        private List<DrabeRelCode.BarcodeResult> ReadBasic(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, bool tryAlternate, int attempt = 0)
        {
            rnfefa[] decodedBarcodes = Decode(image, tryAlternate);
            return ToBarcodeResults(decodedBarcodes, image, attempt);
        }

        /// <summary>
        /// Each dimension is multiplied and truncated; for example 101x55 at 3 gives 303x165, and
        /// width 101 at 0.4 gives 40.
        /// </summary>
        private ImageSharp.Size GetScaledSize(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, float scale)
        {
            return new ImageSharp.Size((int)((float)image.Width * scale), (int)((float)image.Height * scale));
        }

        /// <summary>
        /// The Try* flags passed here are all true unless Speed is Faster. Without options, the
        /// masked-type calls are skipped and only the general call runs.
        /// </summary>
        private rnfefa[] Decode(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, bool tryAlternate)
        {
            List<rnfefa> list = new List<rnfefa>();
            if (ExpectMultipleBarcodes)
            {
                // The extra pass runs only when ExpectBarcodeTypes includes every bit of mask 55,
                // or every bit of mask 68.
                if (Options != null && ((Options.ExpectBarcodeTypes & (DrabeRelCode.BarcodeEncoding)55) == (DrabeRelCode.BarcodeEncoding)55 || (Options.ExpectBarcodeTypes & (DrabeRelCode.BarcodeEncoding)68) == (DrabeRelCode.BarcodeEncoding)68))
                {
                    // In multi-barcode mode both calls run and their lists are concatenated with
                    // no duplicate removal, so one code may appear twice.
                    list.AddRange(rnfeex.sowhpo(image, TryHarder, TryInverted, TryRotated, true, Options).ToList());
                }
                list.AddRange(rnfeex.sowhpm(image, tryAlternate, TryHarder, TryInverted, TryRotated, TryPureBarcode, true, Options).ToList());
            }
            else
            {
                if (Options != null && ((Options.ExpectBarcodeTypes & (DrabeRelCode.BarcodeEncoding)55) == (DrabeRelCode.BarcodeEncoding)55 || (Options.ExpectBarcodeTypes & (DrabeRelCode.BarcodeEncoding)68) == (DrabeRelCode.BarcodeEncoding)68))
                {
                    list.AddRange(rnfeex.sowhpn(image, TryHarder, TryInverted, TryRotated, true, Options));
                }
                // In single-barcode mode, the general rnfeex.sowhpl call runs only when the first
                // call returned nothing.
                if (list.Count() == 0)
                {
                    list.AddRange(rnfeex.sowhpl(image, tryAlternate, TryHarder, TryInverted, TryRotated, TryPureBarcode, true, Options).ToList());
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// With a crop area, a new cropped clone is returned, with bounds adjusted to the image by
        /// rnfees.wdkbow; without one, the same instance comes back.
        /// </summary>
        private ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> CropToArea(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image, IronDrawing.Rectangle cropArea)
        {
            if (cropArea != null)
            {
                IronDrawing.Rectangle bounds = rnfees.wdkbow(image, cropArea);
                return image.Clone(delegate (ImageSharpProcessing.IImageProcessingContext p)
                {
                    p.Crop(new ImageSharp.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height));
                });
            }
            return image;
        }

        /// <summary>
        /// Throws DrabeRelCodeEncodingException when the expected encoding value is listed in
        /// BarcodeReaderOptions.nokabk; ReadImage calls this before any image work.
        /// </summary>
        private void EnsureReadable(DrabeRelCode.BarcodeEncoding encoding)
        {
            if (DrabeRelCode.BarcodeReaderOptions.nokabk.Contains(encoding))
            {
                throw new DrabeRelCodeEncodingException($"You can not write '{encoding}' barcode format. You should use BarcodeReader.QuicklyReadOneBarcode() for reading this barcode format.");
            }
        }

        /// <summary>
        /// This flag and the three below are each false only when Speed is exactly Faster; a null
        /// speed leaves all four true.
        /// </summary>
        private bool TryHarder
        {
            get
            {
                return Speed != DrabeRelCode.ReadingSpeed.Faster;
            }
        }

        private bool TryInverted
        {
            get
            {
                return Speed != DrabeRelCode.ReadingSpeed.Faster;
            }
        }

        private bool TryRotated
        {
            get
            {
                return Speed != DrabeRelCode.ReadingSpeed.Faster;
            }
        }

        private bool TryPureBarcode
        {
            get
            {
                return Speed != DrabeRelCode.ReadingSpeed.Faster;
            }
        }

        /// <summary>
        /// Faster and Balanced take the same single ReadBasic pass. ExtremeDetail repeatedly reads
        /// and masks, and Detailed prepares the image and then tries upscaling followed by
        /// rescaling. A null or unlisted speed also uses ReadBasic.
        /// </summary>
        private List<DrabeRelCode.BarcodeResult> ReadBySpeed(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source, bool tryAlternate = false)
        {
            DrabeRelCode.ReadingSpeed? speed = Speed;
            if (speed.HasValue)
            {
                switch (speed.GetValueOrDefault())
                {
                    case DrabeRelCode.ReadingSpeed.Faster:
                        return ReadBasic(source, tryAlternate);
                    case DrabeRelCode.ReadingSpeed.Balanced:
                        return ReadBasic(source, tryAlternate);
                    case DrabeRelCode.ReadingSpeed.ExtremeDetail:
                        {
                            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
                            // The loop works on its own clone, because each pass disposes the
                            // image it read and the caller's source must survive.
                            ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = source.Clone();
                            int found = 0;
                            // The loop reads, masks what it found, and reads again until a pass
                            // finds nothing or nothing it can mask. It stops because masking
                            // removes each found code, so a decoder that kept reporting a code in
                            // a masked area would never end.
                            do
                            {
                                List<DrabeRelCode.BarcodeResult> passResults;

                                // The previous image is disposed once the masked image replaces it.
                                ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> masked = ReadAndMaskBarcodes(image, out passResults, tryAlternate, 0);
                                // The masked copy has already been made from image, so disposing
                                // image here cannot affect the next pass.
                                image.Dispose();
                                image = masked;
                                found = passResults.Count();
                                // Results from every pass are accumulated, so later passes add the
                                // codes that earlier masking uncovered.
                                list.AddRange(passResults);
                                // A pass whose codes all lack four points masks nothing, so the
                                // next pass would find the same codes again.
                                if (!passResults.Any(r => r.Points != null && r.Points.Length == 4))
                                    break;
                            }
                            while (found > 0);
                            // Disposes the last masked image, which is never handed out.
                            image.Dispose();
                            return list;
                        }
                    case DrabeRelCode.ReadingSpeed.Detailed:
                        // The image returned by rnfees.wdkboz is disposed when this case returns,
                        // after both reading strategies have finished with it.
                        using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> prepared = rnfees.wdkboz(source))
                        {
                            List<DrabeRelCode.BarcodeResult> results = new List<DrabeRelCode.BarcodeResult>();
                            results = ReadWithUpscaling(prepared, tryAlternate, 0);

                            if (results == null || results.Count == 0)
                            {
                                // Rescaling runs only when upscaling returned null or nothing.
                                results = ReadWithRescaling(prepared, tryAlternate, 0);
                            }
                            return results;
                        }
                    default:
                        break;
                }
            }
            return ReadBasic(source, tryAlternate, 0);
        }

        /// <summary>
        /// The order matters: the license call and the type check run before any image work, and
        /// the size is recorded before cropping. Auto and OnlyBasicScan share one path;
        /// OnlyDetectionModel returns detected regions with empty text.
        /// </summary>
        private DrabeRelCode.BarcodeResult[] ReadImage(ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> source)
        {
            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
            DrabeRelCode.License.omrfcd(null);
            EnsureReadable(ExpectedBarcodeTypes);
            ImageWidth = source.Width;
            ImageHeight = source.Height;
            // Working on a clone keeps the caller's source unchanged by the crop and preparation
            // steps below.
            ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = source.Clone();
            image = CropToArea(image, CropArea);
            // The prepared image lives only inside this block; every scan-mode branch returns its
            // array before the block disposes it.
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> prepared = rnfees.wdkbot(image, Options))
            {
                DrabeRelCode.BarcodeScanMode? scanMode = ScanMode;
                if (scanMode.HasValue)
                {
                    switch (scanMode.GetValueOrDefault())
                    {
                        case DrabeRelCode.BarcodeScanMode.Auto:
                            list = ReadBySpeed(prepared);
                            return list.ToArray();
                        case DrabeRelCode.BarcodeScanMode.OnlyBasicScan:
                            list = ReadBySpeed(prepared);
                            return list.ToArray();
                        case DrabeRelCode.BarcodeScanMode.OnlyDetectionModel:
                            list = DetectWithModel((IronDrawing.AnyBitmap)prepared, ConfidenceThreshold);
                            return list.ToArray();
                        case DrabeRelCode.BarcodeScanMode.MachineLearningScan:
                            // Without machine learning enabled, the request is logged and quietly
                            // downgraded to ReadBySpeed instead of failing.
                            if (machineLearningEnabled)
                            {
                                IronSoftware.Logger.Log("Using Machine Learning scan mode to read barcode.", System.ConsoleColor.Yellow);
                                list = ReadWithDetectionModel((IronDrawing.AnyBitmap)prepared, ConfidenceThreshold);
                            }
                            else
                            {
                                IronSoftware.Logger.Log("License key not found for MachineLearningScan. Switching to Auto scan mode..", System.ConsoleColor.Yellow);
                                IronSoftware.Logger.Log("Looking for a DrabeRelCode license key? You can get one here: https://ironsoftware.com/csharp/barcode/licensing/", System.ConsoleColor.Yellow);
                                list = ReadBySpeed(prepared);
                            }
                            return list.ToArray();
                    }
                }
            }
            // Reached only for a scan mode not handled by the switch, and then returns an empty
            // array.
            return list.ToArray();
        }

        /// <summary>
        /// Without a region, the converted image is decoded whole and rotation stays 0. Results use
        /// the whole image as BarcodeImage, while their points come from the region in the bitmap's
        /// coordinates.
        /// </summary>
        internal List<DrabeRelCode.BarcodeResult> ReadRegion(IronDrawing.AnyBitmap bitmap, ImageSharp.RectangleF? region = null)
        {
            // The image converted from the bitmap is disposed when this method returns.
            using (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32> image = (ImageSharp.Image<ImageSharp.PixelFormats.Rgba32>)bitmap)
            {
                int rotation = 0;
                if (region.HasValue)
                {
                    image.Mutate(delegate (ImageSharpProcessing.IImageProcessingContext p)
                    {
                        // Each component is rounded up and then clipped to the image. On a 45x30
                        // image, (10.2, 5.5, 40.1, 20) becomes (11, 6, 41, 20), which clips to
                        // (11, 6, 34, 20).
                        p.Crop(ImageSharp.Rectangle.Intersect(new ImageSharp.Rectangle
                        {
                            X = (int)Math.Ceiling((double)region.Value.X),
                            Y = (int)Math.Ceiling((double)region.Value.Y),
                            Width = (int)Math.Ceiling((double)region.Value.Width),
                            Height = (int)Math.Ceiling((double)region.Value.Height)
                        }, new ImageSharp.Rectangle(0, 0, image.Width, image.Height)));
                    });
                    if (Options != null && Options.AutoRotate)
                    {
                        // The angle from rnfeff.vsjbeb is applied in degrees to the cropped image
                        // and passed on, so ToBarcodeResults takes the rotation-aware path.
                        rotation = rnfeff.vsjbeb(image, -12.0);
                        image.Mutate(delegate (ImageSharpProcessing.IImageProcessingContext p)
                        {
                            ImageSharpProcessing.RotateExtensions.Rotate(p, (float)rotation);
                        });
                    }
                }
                return ToBarcodeResults(Decode(image, false), image, 0, region, true, rotation);
            }
        }

        /// <summary>
        /// Scan the Barcode / Qr code using Detection model and read barcode using rnfeex (ZXing).
        /// </summary>
        internal List<DrabeRelCode.BarcodeResult> ReadWithDetectionModel(IronDrawing.AnyBitmap bitmap, double confidenceThreshold)
        {
            // Every detection region is decoded on its own. If all of those reads come up empty,
            // or there are no detections at all, the whole bitmap is read once with ReadBasic.
            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
            List<TorvoNo.Detection> detections = rnfeen.vwnkiw(bitmap, confidenceThreshold);

            if (detections.Count > 0)
            {
                if (!ExpectMultipleBarcodes)
                {
                    // When multiple barcodes are not expected, only the first detection in the
                    // returned order is kept.
                    detections = detections.GetRange(0, 1);
                }
                foreach (TorvoNo.Detection item in detections)
                {
                    list.AddRange(ReadRegion(bitmap, item.Rectangle));
                }
                if (list.Count == 0)
                {
                    // This fallback makes sure that a detector which finds boxes without decodable
                    // content still gets a full-image read.
                    list = ReadBasic((ImageSharp.Image<ImageSharp.PixelFormats.Rgba32>)bitmap, false, 0);
                }
            }
            else
            {
                list = ReadBasic((ImageSharp.Image<ImageSharp.PixelFormats.Rgba32>)bitmap, false, 0);
            }
            return list;
        }

        /// <summary>
        /// Scan the Barcode / Qr code using the model only.
        /// </summary>
        internal List<DrabeRelCode.BarcodeResult> DetectWithModel(IronDrawing.AnyBitmap bitmap, double confidenceThreshold)
        {
            // No decoding happens here: each result carries only the four corners of its detection
            // box, and its text is empty.
            List<DrabeRelCode.BarcodeResult> list = new List<DrabeRelCode.BarcodeResult>();
            List<TorvoNo.Detection> detections = rnfeen.vwnkiw(bitmap, confidenceThreshold);
            // The Count() guard keeps GetRange(0, 1) from throwing when there are no detections.
            if (!ExpectMultipleBarcodes && detections.Count() > 0)
            {
                detections = detections.GetRange(0, 1);
            }
            foreach (TorvoNo.Detection item in detections)
            {
                list.Add(ToBarcodeResult(null, item.Rectangle));
            }
            return list;
        }

        /// <summary>
        /// Converts a ZXing Result object into a DrabeRelcode.BarcodeResult. Or converts the TorvoNo.Rectangle into BarcodeResult.
        /// </summary>
        internal static DrabeRelCode.BarcodeResult ToBarcodeResult(ZXing.ghd decodedResult, ImageSharp.RectangleF? region = null)
        {
            // A region wins over the decoded points and gives four corners in the order top-left,
            // top-right, bottom-left, bottom-right, the same as GetCornerPoints.
            List<IronDrawing.PointF> list = new List<IronDrawing.PointF>();
            if (region.HasValue)
            {
                list.Add(new IronDrawing.PointF(region.Value.X, region.Value.Y));
                list.Add(new IronDrawing.PointF(region.Value.X + region.Value.Width, region.Value.Y));
                list.Add(new IronDrawing.PointF(region.Value.X, region.Value.Y + region.Value.Height));
                list.Add(new IronDrawing.PointF(region.Value.X + region.Value.Width, region.Value.Y + region.Value.Height));
            }
            else if (decodedResult != null && decodedResult.ResultPoints != null && decodedResult.ResultPoints.Length != 0)
            {
                // The decoder's points are copied as they are, in any number, so the result may
                // have fewer or more than four points.
                ZXing.ghf[] resultPoints = decodedResult.ResultPoints;
                foreach (ZXing.ghf point in resultPoints)
                {
                    list.Add(new IronDrawing.PointF(point.X, point.Y));
                }
            }
            // A null decodedResult gives empty text, which is what DetectWithModel depends on.
            return new DrabeRelCode.BarcodeResult(list.ToArray(), decodedResult?.Text ?? "");
        }
    }
}

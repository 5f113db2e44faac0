/*
 * Reads barcodes from images, documents and bitmap regions and turns each detection into a
 * BarcodeResult with a page number, corner points, a cropped image and a rotation. The batch
 * readers ReadAll, ReadEach and ReadAllDocuments work through their items either in a plain loop
 * or in Parallel loops capped by MaxThreads. ReadAll and ReadAllDocuments add into one list under
 * a lock and then sort by page number. ReadImage handles a single image: it crops to CropArea,
 * passes the image through orraqx.yailyd, then picks basic detection, detection-only output or
 * region-by-region machine-learning reading according to ScanMode. The Read Settings properties
 * give a concrete default for each setting whenever Options or a field of it is null, and the
 * Detailed speeds try longer and longer filter chains until one of them yields barcodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using DrabeRelCode.ReaderInternals;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using Color = SixLabors.ImageSharp.Color;
using Rectangle = SixLabors.ImageSharp.Rectangle;
using RectangleF = SixLabors.ImageSharp.RectangleF;
using Size = SixLabors.ImageSharp.Size;

namespace Iron.BarCode.Extensions
{
    internal sealed partial class BarcodeImageReader
    {
        /// <summary>
        /// Set only by the constructors. It is read only by the MachineLearningScan case of
        /// ReadImage, which falls back to basic reading when it is false.
        /// </summary>
        private readonly bool enableMachineLearning;
        /// <summary>
        /// Stays null when the parameterless constructor is used, so every setting must be read
        /// through the Read Settings properties, which supply defaults in that case.
        /// </summary>
        private BarcodeReaderOptions readerOptions;

        private BarcodeReaderOptions Options
        {
            get
            {
                return readerOptions;
            }
            set
            {
                readerOptions = value;
            }
        }

        /// <summary>
        /// With no options the reader runs single-threaded, expects multiple barcodes of every
        /// type, uses Auto scan mode and has no confidence threshold.
        /// </summary>
        internal BarcodeImageReader(bool enableMachineLearning = false)
        {
            this.enableMachineLearning = enableMachineLearning;
        }

        internal BarcodeImageReader(BarcodeReaderOptions options, bool enableMachineLearning = false)
        {
            Options = options;
            this.enableMachineLearning = enableMachineLearning;
        }

        /// <summary>
        /// Decodes a read barcode(s) from a image(s) into a collection of <see cref="DrabeRelCode.BarcodeResult"/>
        /// </summary>
        /// <param name="images">The images to read</param>
        /// <returns>Barcode(s) result(s)</returns>
        internal BarcodeResult[] ReadAll(IEnumerable<object> images)
        {
            // This list is shared by all parallel iterations, so every add goes through
            // ReadObjectInto, which locks on this list.
            var results = new List<BarcodeResult>();
            // The input is materialised once so that the loops can index into it and each position
            // stays fixed for the page number.
            var items = images.ToArray();
            if (Multithreaded)
            {
                // The loop runs over indices instead of items so that each worker knows the item's
                // position, which becomes the page number of its results.
                System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, items.Count()), new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, (index) =>
                {
                    ReadObjectInto(results, index, items);
                });
            }
            else
            {
                for (var index = 0; index < items.Length; index++)
                {
                    ReadObjectInto(results, index, items);
                }
            }
            // Parallel iterations finish in any order, so sorting by PageNumber (index + 1) puts
            // results back in input order. OrderBy is stable, so the results of one item keep the
            // order they were found in.
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        /// <summary>
        /// Unlike ReadAll, this keeps each input's results apart: slot i holds the results of
        /// items[i] and no page number is set. An item with no barcodes gives an empty array in its
        /// slot.
        /// </summary>
        internal List<BarcodeResult[]> ReadEach(IEnumerable<object> images)
        {
            var items = images.ToArray();
            // Each slot is written by exactly one iteration, so the parallel branch needs no lock.
            var resultsPerItem = new BarcodeResult[items.Length][];
            if (Multithreaded)
            {
                System.Threading.Tasks.Parallel.For(0, items.Length, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, (index) =>
                {
                    resultsPerItem[index] = ReadObjectAt(index, items);
                });
            }
            else
            {
                for (var index = 0; index < items.Length; index++)
                {
                    resultsPerItem[index] = ReadObjectAt(index, items);
                }
            }
            return resultsPerItem.ToList();
        }

        /// <summary>
        /// Same fan-out and sorting as ReadAll, but each item is read with ReadDocument. For
        /// example, every result from the second document gets PageNumber 2, replacing whatever
        /// page number ReadDocument put on it.
        /// </summary>
        internal BarcodeResult[] ReadAllDocuments(IEnumerable<object> documents)
        {
            var results = new List<BarcodeResult>();
            var items = documents.ToArray();
            if (Multithreaded)
            {
                System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, items.Count()), new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, (index) =>
                {
                    ReadDocumentInto(results, index, items);
                });
            }
            else
            {
                for (var index = 0; index < items.Length; index++)
                {
                    ReadDocumentInto(results, index, items);
                }
            }
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        private void ReadDocumentInto(List<BarcodeResult> results, int index, object[] items)
        {
            var item = items[index];
            var found = ReadDocument(item);
            for (var i = 0; i < found.Length; i++)
            {
                var result = found[i];
                // The lock covers both the page-number assignment and the add, because parallel
                // iterations call this method against the same list at the same time.
                lock (results)
                {
                    result.PageNumber = index + 1;
                    results.Add(result);
                }
            }
        }

        private void ReadObjectInto(List<BarcodeResult> results, int index, object[] items)
        {
            var found = ReadObject(items[index]);
            for (var i = 0; i < found.Length; i++)
            {
                var result = found[i];
                lock (results)
                {
                    result.PageNumber = index + 1;
                    results.Add(result);
                }
            }
        }

        /// <summary>
        /// Returns the results of one item as a new array, leaving their page numbers untouched.
        /// </summary>
        private BarcodeResult[] ReadObjectAt(int index, object[] items)
        {
            var results = new List<BarcodeResult>();
            var found = ReadObject(items[index]);
            for (var i = 0; i < found.Length; i++)
            {
                var result = found[i];
                lock (results)
                {
                    results.Add(result);
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// Reads a list of page images. When ExpectMultipleBarcodes is false only images[0] is
        /// read, so the list must hold at least one image in that case.
        /// </summary>
        private BarcodeResult[] ReadImages(List<Image<Rgba32>> images)
        {
            var results = new List<BarcodeResult>();
            if (ExpectMultipleBarcodes)
            {
                if (Multithreaded)
                {
                    System.Threading.Tasks.Parallel.ForEach(Enumerable.Range(0, images.Count), new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, (index) =>
                    {
                        ReadImageInto(results, index, images[index]);
                    });
                }
                else
                {
                    for (var index = 0; index < images.Count; index++)
                    {
                        // The index passed here becomes the page number, so the first image is
                        // page 1.
                        ReadImageInto(results, index, images[index]);
                    }
                }
            }
            else
            {
                ReadImageInto(results, 0, images[0]);
            }
            // The sort restores page order after the parallel loop has added results in any order.
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        #region Read Settings

        //This group of functions converting the nullable Draberelcode.BarcodeReaderOptions member to a usable value
        private bool Multithreaded
        {
            // Defaults to sequential reading when there are no options.
            get
            {
                if (Options != null)
                {
                    return Options.Multithreaded;
                }
                return false;
            }
        }

        private int MaxThreads
        {
            get
            {
                // A missing or non-positive MaxParallelThreads falls back to 4. For example, 0
                // gives 4 and 8 gives 8.
                if (Options is not null && Options.MaxParallelThreads > 0)
                {
                    return Options.MaxParallelThreads;
                }
                return 4;
            }
        }

        private IronSoftware.Drawing.Rectangle CropArea
        {
            get
            {
                // A crop area with zero width or height counts as no crop. In that case CropToArea
                // returns the image as it is and ToBarcodeResults does not shift points.
                IronSoftware.Drawing.Rectangle result = Options?.CropArea;
                if (result is not null)
                {
                    if (result.Height == 0 || result.Width == 0)
                    {
                        result = null;
                    }
                }
                return result;
            }
        }

        private bool ExpectMultipleBarcodes
        {
            get
            {
                if (Options != null)
                {
                    return Options.ExpectMultipleBarcodes;
                }
                // With no options the reader expects several barcodes, so DetectBarcodes takes its
                // multiple-barcode branch.
                return true;
            }
        }

        private BarcodeEncoding ExpectedBarcodeTypes
        {
            get
            {
                // A null option or missing options mean every barcode type is expected.
                return Options?.ExpectBarcodeTypes ?? BarcodeEncoding.All;
            }
        }
        private ReadingSpeed? Speed
        {
            get
            {
                // Null when there are no options or no speed is set. ReadBasic and ReadRegion then
                // treat it as Balanced, and all IsFasterSpeed flags are false.
                return Options?.Speed;
            }
        }

        private bool UseCode39ExtendedMode
        {
            get
            {
                if (Options != null)
                {
                    return Options.UseCode39ExtendedMode;
                }
                return false;
            }
        }

        private bool RemoveFalsePositive
        {
            get
            {
                if (Options != null)
                {
                    return Options.RemoveFalsePositive;
                }
                // With no options this defaults to true.
                return true;
            }
        }

        private string PdfPassword
        {
            get
            {
                // Null unless Options is a PdfBarcodeReaderOptions.
                var result = (null as string);
                if (Options is PdfBarcodeReaderOptions)
                {
                    result = (Options as PdfBarcodeReaderOptions)?.Password;
                }
                return result;
            }
        }

        private int PdfDpi
        {
            get
            {
                // The default of 13 is kept unless PDF options give a positive DPI. For example,
                // DPI 0 gives 13 and DPI 200 gives 200.
                int result = 13;
                if (Options is PdfBarcodeReaderOptions)
                {
                    result = ((Options as PdfBarcodeReaderOptions)?.DPI > 0) ? (Options as PdfBarcodeReaderOptions)?.DPI ?? 13 : result;
                }
                return result;
            }
        }

        private double PdfScale
        {
            get
            {
                // Only a PDF scale above 1.0 replaces the default of 2.0. For example, 0.5 gives
                // 2.0 and 3.0 gives 3.0.
                double result = 2.0;
                if (Options is PdfBarcodeReaderOptions)
                {
                    result = ((Options as PdfBarcodeReaderOptions)?.Scale > 1.0) ? (Options as PdfBarcodeReaderOptions)?.Scale ?? 2.0 : result;
                }
                return result;
            }
        }

        private IEnumerable<int> PdfPageNumbers
        {
            get
            {
                var result = default(IEnumerable<int>);
                if (Options is PdfBarcodeReaderOptions)
                {
                    // These page numbers are one-based and are converted with
                    // ToZeroBasedPageIndices. The property is null when none are given.
                    result = (Options as PdfBarcodeReaderOptions)?.PageNumbers;
                }
                return result;
            }
        }

        private BarcodeScanMode? ScanMode
        {
            get
            {
                // Falls back to Auto. Because the right side of ?? is never null, this value
                // always has a value and ReadImage's switch always runs.
                return Options?.ScanMode ?? BarcodeScanMode.Auto;
            }
        }

        private double ConfidenceThreshold
        {
            get
            {
                // A threshold of 0.0 is passed to the detection model when there are no options.
                if (Options == null)
                {
                    return 0.0;
                }
                return Options.ConfidenceThreshold;
            }
        }
        #endregion

        /// <summary>
        /// Hands ReadImage its own clone, which is disposed afterwards, so the image in the
        /// caller's list is never passed to ReadImage itself.
        /// </summary>
        private void ReadImageInto(List<BarcodeResult> results, int index, Image<Rgba32> image)
        {
            using (var copy = image.Clone())
            {
                var found = ReadImage(copy);
                for (var i = 0; i < found.Length; i++)
                {
                    var result = found[i];
                    lock (results)
                    {
                        // The page number is the image's one-based position in the list ReadImages
                        // received.
                        result.PageNumber = index + 1;
                        results.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// Converts one-based page numbers to zero-based indices; for example, {1, 3} becomes {0,
        /// 2}. A null or empty input gives null, not an empty array, and the input is enumerated
        /// again for each count and element.
        /// </summary>
        private int[] ToZeroBasedPageIndices(IEnumerable<int> pageNumbers)
        {
            var indices = default(int[]);
            if (pageNumbers != null && Enumerable.Count(pageNumbers) > 0)
            {
                indices = new int[Enumerable.Count(pageNumbers)];
                for (var i = 0; i < Enumerable.Count(pageNumbers); i++)
                {
                    indices[i] = Enumerable.ElementAt(pageNumbers, i) - 1;
                }
            }
            return indices;
        }

        /// <summary>
        /// Reads one page and keeps only usable results, taking the page number from page.cjkedb.
        /// </summary>
        private void ReadPageInto(List<BarcodeResult> results, orrari.benudz page)
        {
            var found = ReadImage(page.cjkecy);
            for (var i = 0; i < found.Length; i++)
            {
                var result = found[i];
                lock (results)
                {
                    // && binds tighter than ||, so a result is kept if its text is non-empty after
                    // trimming NUL characters, or if the mode is not OnlyBasicScan and it has four
                    // corners. For example, a text-less result from ReadDetectionOnly with four
                    // points is kept in OnlyDetectionModel but dropped in OnlyBasicScan.
                    if (result.Text.Trim('\0').Length > 0 || ScanMode != BarcodeScanMode.OnlyBasicScan && HasFourCorners(result))
                    {
                        result.PageNumber = page.cjkedb;
                        results.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a non-null result with exactly four points, which is the shape
        /// GetCornerPoints and CreateResult produce for a rectangle.
        /// </summary>
        private bool HasFourCorners(BarcodeResult result)
        {
            if (result == null || result.Points.Length != 4)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one BarcodeResult per detected orrarg. A null or empty input gives an empty list,
        /// not null. When region is given, the area and points come from it; otherwise they come
        /// from orraqx.yailya on the image.
        /// </summary>
        private List<BarcodeResult> ToBarcodeResults(orrarg[] barcodes, Image<Rgba32> image, int pageIndex, RectangleF? region = null, bool keepWholeImage = false, int rotation = -1)
        {
            var results = new List<BarcodeResult>();
            if (barcodes != null && Enumerable.Count(barcodes) > 0)
            {
                foreach (var barcode in barcodes)
                {
                    var points = default(IronSoftware.Drawing.PointF[]);
                    var area = default(Rectangle?);
                    var areaF = default(RectangleF?);
                    var result = default(BarcodeResult);
                    if (region != null)
                    {
                        areaF = region.Value;
                        // Casting truncates the region; for example, X 10.7 and width 30.9 become
                        // 10 and 30. The float areaF is kept for the corner points so they are not
                        // truncated.
                        area = new Rectangle((int)areaF.Value.X, (int)areaF.Value.Y, (int)areaF.Value.Width, (int)areaF.Value.Height);
                        // The points come back in the order top-left, top-right, bottom-left,
                        // bottom-right, which is not a clockwise order.
                        points = GetCornerPoints(null, areaF);
                    }
                    else
                    {
                        area = (Rectangle)orraqx.yailya(barcode, image);
                        points = GetCornerPoints(null, area);
                    }
                    // Detection ran on the cropped image, so each point is shifted by the crop
                    // origin, with negative origins clamped to 0, to give coordinates in the
                    // uncropped image. For example, a crop at (50, 20) moves the point (5, 5) to
                    // (55, 25).
                    if (CropArea is not null)
                    {
                        foreach (var point in points)
                        {
                            point.X += Math.Max(CropArea.X, 0);
                            point.Y += Math.Max(CropArea.Y, 0);
                        }
                    }
                    // BinaryValue starts as the UTF-8 bytes of the raw value and may be replaced
                    // below. Rotation uses orrara.pvsigc with the applied angle only when
                    // AutoRotate is on and a rotation of 0 or more was passed; the default of -1
                    // means every caller except ReadRegion gets orrara.pvsigb.
                    result = new BarcodeResult
                    {
                        BarcodeType = barcode.brafus,
                        Value = barcode.brafur,
                        BinaryValue = System.Text.Encoding.UTF8.GetBytes(barcode.brafur),
                        BarcodeImage = (AnyBitmap)CropBarcodeImage(image, barcode, area, keepWholeImage),
                        PageOrientation = orrara.pvsigd(image),
                        Rotation = Options is not null && Options.AutoRotate && rotation >= 0 ? orrara.pvsigc(barcode, rotation) : orrara.pvsigb(barcode),
                        Points = points
                    };
                    // Cleaning runs before BinaryValue is recomputed below from result.Text.
                    CleanValue(barcode, result);
                    // Any exception from rftofv is swallowed, and the result keeps the UTF-8 bytes
                    // set in the initializer.
                    try
                    {
                        result.BinaryValue = GeneratedBarcode.rftofv(result.Text);
                    }
                    catch
                    {
                    }
                    results.Add(result);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns a rectangle only when four particular keys are present and one of them has a
        /// positive value. Width and height are read from other keys and become 0 when those keys
        /// are absent. Otherwise it returns null.
        /// </summary>
        internal Rectangle? GetRectangle(Dictionary<string, int> values)
        {
            if (values.ContainsKey(orrbkm.jcomod(35415)) && values.ContainsKey(orrbkm.jcomod(35370)) && values.ContainsKey(orrbkm.jcomod(35369)) && values.ContainsKey(orrbkm.jcomod(35363)) && values[orrbkm.jcomod(35363)] > 0)
            {
                var x = values.ContainsKey(orrbkm.jcomod(35415)) ? values[orrbkm.jcomod(35415)] : 0;
                var y = values.ContainsKey(orrbkm.jcomod(35370)) ? values[orrbkm.jcomod(35370)] : 0;
                var width = values.ContainsKey(orrbkm.jcomod(35386)) ? values[orrbkm.jcomod(35386)] : 0;
                var height = values.ContainsKey(orrbkm.jcomod(35385)) ? values[orrbkm.jcomod(35385)] : 0;
                return new Rectangle(x, y, width, height);
            }
            return null;
        }

        private static void CleanValue(orrarg barcode, BarcodeResult result)
        {
            if ((int)result.BarcodeType == 21)
            {
                result.Value = result.Value.Replace(orrbkm.jcomod(35388), "");
                result.Value = new string(Enumerable.ToArray(Enumerable.Where(result.Value, character => !char.IsControl(character))));
            }
        }

        /// <summary>
        /// A region takes precedence, and values is read only when region is null, so values may be
        /// null only when a region is given. If any edge is missing the method returns null instead
        /// of a partial array.
        /// </summary>
        internal IronSoftware.Drawing.PointF[] GetCornerPoints(Dictionary<string, int> values, RectangleF? region = null)
        {
            var left = default(float?);
            var top = default(float?);
            var right = default(float?);
            var bottom = default(float?);
            if (region is not null)
            {
                left = region.Value.X;
                top = region.Value.Y;
                right = region.Value.X + region.Value.Width;
                bottom = region.Value.Y + region.Value.Height;
            }
            else
            {
                left = values.ContainsKey(orrbkm.jcomod(35376)) ? values[orrbkm.jcomod(35376)] : default(float?);
                top = values.ContainsKey(orrbkm.jcomod(35383)) ? values[orrbkm.jcomod(35383)] : default(float?);
                right = values.ContainsKey(orrbkm.jcomod(35338)) ? values[orrbkm.jcomod(35338)] : default(float?);
                bottom = values.ContainsKey(orrbkm.jcomod(35337)) ? values[orrbkm.jcomod(35337)] : default(float?);
            }
            if (left is not null && right is not null && top is not null && bottom is not null)
            {
                // The corner order here matches CreateResult: top-left, top-right, bottom-left,
                // bottom-right.
                return new IronSoftware.Drawing.PointF[]
                {
                    new IronSoftware.Drawing.PointF { X = left.Value, Y = top.Value },
                    new IronSoftware.Drawing.PointF { X = right.Value, Y = top.Value },
                    new IronSoftware.Drawing.PointF { X = left.Value, Y = bottom.Value },
                    new IronSoftware.Drawing.PointF { X = right.Value, Y = bottom.Value }
                };
            }
            return null;
        }

        /// <summary>
        /// With keepWholeImage the same instance is returned, not a copy; ReadRegion relies on this
        /// by passing its own cropped clone. Otherwise the given area is used only if it ends
        /// strictly inside the image. For example, X 80 plus width 20 on a 100-pixel-wide image
        /// gives Right 100, which is not below 100, so the method falls back to the detector bounds
        /// and then to a full clone.
        /// </summary>
        private static Image<Rgba32> CropBarcodeImage(Image<Rgba32> image, orrarg barcode, Rectangle? area, bool keepWholeImage)
        {
            if (keepWholeImage)
            {
                return image;
            }
            if (area is not null)
            {
                var bounds = (Rectangle)area;
                if (bounds.Right < image.Width)
                {
                    bounds = (Rectangle)area;
                    if (bounds.Bottom < image.Height)
                    {
                        return image.Clone(context =>
                        {
                            // Setting the background colour first means any area the crop leaves
                            // uncovered is treated as white.
                            context.BackgroundColor(Color.White).Crop((Rectangle)area);
                        });
                    }
                }
            }
            var barcodeBounds = orraqx.yailya(barcode, image);
            if (barcodeBounds is not null)
            {
                return image.Clone(context =>
                {
                    context.BackgroundColor(Color.White).Crop(new Rectangle(barcodeBounds.X, barcodeBounds.Y, barcodeBounds.Width, barcodeBounds.Height));
                });
            }
            return image.Clone();
        }

        /// <summary>
        /// Reads the clone at full size first. If the shorter side is over 98 pixels, a 0.9-scale
        /// read replaces that result. If the 0.9-scale read finds nothing and the shorter side is
        /// over 108 pixels, a 0.35-scale read follows. For example, a 100x200 image gets the 0.9
        /// read but never the 0.35 read.
        /// </summary>
        private List<BarcodeResult> ReadWithDownscale(Image<Rgba32> image, bool extendedScan, int pageIndex = 0)
        {
            var results = new List<BarcodeResult>();
            using (var clone = image.Clone())
            {
                results = ToBarcodeResults(DetectBarcodes(clone, extendedScan), clone, pageIndex);
                if (Math.Min(image.Width, image.Height) > 98)
                {
                    results = ReadScaled(clone, 0.9f, extendedScan, pageIndex);
                    if (results == null || results.Count == 0)
                    {
                        if (Math.Min(image.Width, image.Height) > 108)
                        {
                            results = ReadScaled(clone, 0.35f, extendedScan, pageIndex);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Tries scales 0.55, 0.75 and 0.5 in that order and stops at the first one that finds
        /// anything. Otherwise it returns the empty list from the last attempt.
        /// </summary>
        private List<BarcodeResult> ReadWithScales(Image<Rgba32>? image, bool extendedScan, int pageIndex = 0)
        {
            var results = new List<BarcodeResult>();
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 0.55f, extendedScan, pageIndex);
            }
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 0.75f, extendedScan, pageIndex);
            }
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 0.5f, extendedScan, pageIndex);
            }
            return results;
        }

        /// <summary>
        /// The points and crops of the results are in the resized image's pixel space. The resized
        /// image is disposed on return, while each BarcodeImage is a separate clone made by
        /// CropBarcodeImage.
        /// </summary>
        private List<BarcodeResult> ReadScaled(Image<Rgba32> image, float scale, bool extendedScan, int pageIndex = 0)
        {
            using (var resized = image.Clone(context =>
            {
                context.Resize(GetScaledSize(image, scale));
            }))
            {
                return ToBarcodeResults(DetectBarcodes(resized, extendedScan), resized, pageIndex);
            }
        }

        private List<BarcodeResult> ReadDirect(Image<Rgba32> image, bool extendedScan, int pageIndex = 0)
        {
            var detected = DetectBarcodes(image, extendedScan);
            return ToBarcodeResults(detected, image, pageIndex);
        }

        /// <summary>
        /// Each side is truncated; for example, 101x57 at 0.9 becomes 90x51, from 90.9 and 51.3.
        /// </summary>
        private Size GetScaledSize(Image<Rgba32> image, float scale)
        {
            return new Size((int)(image.Width * scale), (int)(image.Height * scale));
        }

        /// <summary>
        /// In multiple-barcode mode the optional 2D pass and the qlqljt pass both run, and their
        /// results are concatenated. In single mode qlqljs runs only when qlqlju found nothing.
        /// With null Options the 2D pass is skipped and only qlqljt runs, because
        /// ExpectMultipleBarcodes then defaults to true.
        /// </summary>
        private orrarg[] DetectBarcodes(Image<Rgba32> image, bool extendedScan)
        {
            var detected = new List<orrarg>();
            if (ExpectMultipleBarcodes)
            {
                if (Options is not null)
                {
                    // This is true only when every flag of All, or every flag of All2D, is set in
                    // ExpectBarcodeTypes. A selection covering only part of All2D skips this pass.
                    if ((Options.ExpectBarcodeTypes & BarcodeEncoding.All) == BarcodeEncoding.All || (Options.ExpectBarcodeTypes & BarcodeEncoding.All2D) == BarcodeEncoding.All2D)
                    {
                        detected.AddRange(Enumerable.ToList(orrarc.qlqljv((Image<Rgba32>)image, IsFasterSpeedFirst, IsFasterSpeedSecond, IsFasterSpeedThird, true, Options)));
                    }
                }
                detected.AddRange(Enumerable.ToList(orrarc.qlqljt((Image<Rgba32>)image, extendedScan, IsFasterSpeedFirst, IsFasterSpeedSecond, IsFasterSpeedThird, IsFasterSpeedFourth, true, Options)));
            }
            else
            {
                if (Options is not null)
                {
                    if ((Options.ExpectBarcodeTypes & BarcodeEncoding.All) == BarcodeEncoding.All || (Options.ExpectBarcodeTypes & BarcodeEncoding.All2D) == BarcodeEncoding.All2D)
                    {
                        detected.AddRange(orrarc.qlqlju((Image<Rgba32>)image, IsFasterSpeedFirst, IsFasterSpeedSecond, IsFasterSpeedThird, true, Options));
                    }
                }
                // This is the fallback for single-barcode mode. It runs only when the 2D pass was
                // skipped or returned nothing.
                if (Enumerable.Count(detected) == 0)
                {
                    detected.AddRange(Enumerable.ToList(orrarc.qlqljs((Image<Rgba32>)image, extendedScan, IsFasterSpeedFirst, IsFasterSpeedSecond, IsFasterSpeedThird, IsFasterSpeedFourth, true, Options)));
                }
            }
            return detected.ToArray();
        }

        /// <summary>
        /// A null area returns the same instance, not a copy. Otherwise the crop rectangle is
        /// computed by orraqx.yailyg from the image and the area.
        /// </summary>
        private Image<Rgba32> CropToArea(Image<Rgba32> image, IronSoftware.Drawing.Rectangle area)
        {
            if (area is not null)
            {
                var bounds = orraqx.yailyg(image, area);
                return image.Clone((context =>
                {
                    context.Crop(new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height));
                }));
            }
            return image;
        }

        /// <summary>
        /// Throws DrabeRelCodeEncodingException before any image work when the requested encoding
        /// is in BarcodeReaderOptions.avnsgq.
        /// </summary>
        private void EnsureReadable(BarcodeEncoding encoding)
        {
            if (BarcodeReaderOptions.avnsgq.Contains(encoding))
            {
                throw new DrabeRelCodeEncodingException($"{encoding} is a result and barcodes with this encoding can not be read but can be generated.");
            }
        }
        /// <summary>
        /// This and the three properties below are all true only for ReadingSpeed.Faster and are
        /// passed as separate flags to the orrarc detectors. A null Speed makes all four false.
        /// </summary>
        private bool IsFasterSpeedFirst
        {
            get
            {
                return Speed == ReadingSpeed.Faster;
            }
        }

        private bool IsFasterSpeedSecond
        {
            get
            {
                return Speed == ReadingSpeed.Faster;
            }
        }

        private bool IsFasterSpeedThird
        {
            get
            {
                return Speed == ReadingSpeed.Faster;
            }
        }

        private bool IsFasterSpeedFourth
        {
            get
            {
                return Speed == ReadingSpeed.Faster;
            }
        }

        /// <summary>
        /// Only Detailed and ExtremeDetail use filter chains; null, Faster and Balanced read
        /// directly. Detection may run on a filtered copy, but results are built from the
        /// unfiltered image, so crops and orientation come from the original pixels.
        /// </summary>
        private List<BarcodeResult> ReadBasic(Image<Rgba32> image, bool extendedScan = false)
        {
            var speed = Speed ?? ReadingSpeed.Balanced;
            if (Speed == ReadingSpeed.Detailed || Speed == ReadingSpeed.ExtremeDetail)
            {
                var filterSets = BuildFilterSets(image, speed);
                var detected = DetectWithFilters(image, filterSets);
                return ToBarcodeResults(detected, image, 0);
            }
            return ReadDirect(image, extendedScan, 0);
        }

        /// <summary>
        /// License.cipwmn and the readability check run before any cropping, so an unreadable
        /// encoding throws without touching the image. The image produced by orraqx.yailyd is
        /// disposed when the method ends.
        /// </summary>
        private BarcodeResult[] ReadImage(Image<Rgba32> source)
        {
            License.cipwmn(null);
            EnsureReadable(ExpectedBarcodeTypes);
            using (var image = orraqx.yailyd(CropToArea(source, CropArea), Options))
            {
                var results = new List<BarcodeResult>();
                // A ScanMode value not listed below leaves results empty, so the method returns an
                // empty array.
                var scanMode = ScanMode;
                if (scanMode.HasValue)
                {
                    switch (scanMode.GetValueOrDefault())
                    {
                        case BarcodeScanMode.Auto:
                            {
                                results = ReadBasic(image, true);
                            }

                            break;
                        case BarcodeScanMode.OnlyDetectionModel:
                            {
                                // Produces location-only results with empty text, which
                                // ReadPageInto keeps because of their four corners.
                                results = ReadDetectionOnly(image, ConfidenceThreshold);
                            }

                            break;
                        case BarcodeScanMode.MachineLearningScan:
                            {
                                // The machine-learning path runs only when it was enabled in the
                                // constructor. Otherwise the two hints are logged and basic
                                // reading is used.
                                if (enableMachineLearning)
                                {
                                    IronSoftware.Logger.Log(orrbkm.jcomod(35582), System.ConsoleColor.Blue);
                                    results = ReadWithMachineLearning(image, ConfidenceThreshold);
                                }
                                else
                                {
                                    IronSoftware.Logger.Log("For 2D barcode confidence output, try using: OnlyDetectionModel", System.ConsoleColor.Blue);
                                    IronSoftware.Logger.Log("For 1D barcodes, try using: OnlyBasicScan", System.ConsoleColor.Blue);
                                    results = ReadBasic(image, true);
                                }
                            }

                            break;
                        case BarcodeScanMode.OnlyBasicScan:
                            {
                                results = ReadBasic(image, true);
                            }

                            break;
                    }
                }
                return results.ToArray();
            }
        }

        /// <summary>
        /// Reads inside one region of a clone of the bitmap. The crop rounds every edge up; for
        /// example, X 10.2 and width 30.1 become 11 and 31. With AutoRotate, the angle from
        /// orrarl.ipbmft is applied to the crop and passed on so that Rotation reflects it.
        /// </summary>
        internal List<BarcodeResult> ReadRegion(AnyBitmap bitmap, RectangleF? region = null)
        {
            var area = region;
            var image = (Image<Rgba32>)bitmap.Clone();
            int rotation = 0;
            if (area.HasValue)
            {
                image.Mutate((context =>
                {
                    context.Crop(new Rectangle() { X = (int)Math.Ceiling(area.Value.X), Y = (int)Math.Ceiling(area.Value.Y), Width = (int)Math.Ceiling(area.Value.Width), Height = (int)Math.Ceiling(area.Value.Height) });
                }));
                if (Options != null && Options.AutoRotate)
                {
                    rotation = orrarl.ipbmft(image, 20.0);
                    image.Mutate(context => context.Rotate(rotation));
                }
            }
            // Uses the same speed split as ReadBasic: filter chains for Detailed and
            // ExtremeDetail, and a single detection pass otherwise.
            orrarg[] detected = Array.Empty<orrarg>();
            var speed = Speed ?? ReadingSpeed.Balanced;
            if (speed == ReadingSpeed.Detailed || speed == ReadingSpeed.ExtremeDetail)
            {
                var filterSets = BuildFilterSets(image, speed);
                detected = DetectWithFilters(image, filterSets);
            }
            else
            {
                detected = DetectBarcodes(image, true);
            }
            // keepWholeImage is true, so each BarcodeImage is this cropped and possibly rotated
            // clone. The points are built from the region in the original bitmap's coordinates.
            return ToBarcodeResults(detected, image, 0, area, true, rotation);
        }

        /// <summary>
        /// Detects candidate regions with orraqs.ncbnoj and decodes each one with ReadRegion. In
        /// single-barcode mode only the first detection is used. If no regions are detected, or
        /// none of them decode, the whole image is read directly instead.
        /// </summary>
        internal List<BarcodeResult> ReadWithMachineLearning(AnyBitmap bitmap, double confidenceThreshold)
        {
            var results = new List<BarcodeResult>();
            var detections = orraqs.ncbnoj(bitmap, confidenceThreshold);
            if (detections.Count > 0)
            {
                if (!ExpectMultipleBarcodes)
                {
                    // GetRange(0, 1) is safe here because this branch runs only when at least one
                    // detection exists.
                    detections = detections.GetRange(0, 1);
                }
                foreach (var detection in detections)
                {
                    results.AddRange(ReadRegion(bitmap, detection.Rectangle));
                }
                if (results.Count == 0)
                {
                    results = ReadDirect((Image<Rgba32>)bitmap, true, 0);
                }
            }
            else
            {
                results = ReadDirect((Image<Rgba32>)bitmap, true, 0);
            }
            return results;
        }

        /// <summary>
        /// Returns one text-less result per detected rectangle, with no decoding. The Count check
        /// keeps GetRange from running on an empty list.
        /// </summary>
        internal List<BarcodeResult> ReadDetectionOnly(AnyBitmap bitmap, double confidenceThreshold)
        {
            var results = new List<BarcodeResult>();
            var detections = orraqs.ncbnoj(bitmap, confidenceThreshold);
            if (!ExpectMultipleBarcodes && Enumerable.Count(detections) > 0)
            {
                detections = detections.GetRange(0, 1);
            }
            foreach (var detection in detections)
            {
                results.Add(CreateResult(null, detection.Rectangle));
            }
            return results;
        }

        /// <summary>
        /// Region corners take precedence over the decoded result's points. If neither is
        /// available, the result gets an empty point array. Text becomes an empty string when
        /// decoded or its Text is null.
        /// </summary>
        internal static BarcodeResult CreateResult(ZXing.hhb decoded, RectangleF? region = null)
        {
            var points = new List<IronSoftware.Drawing.PointF>();
            if (region is not null)
            {
                points.Add(new IronSoftware.Drawing.PointF(region.Value.X, region.Value.Y));
                points.Add(new IronSoftware.Drawing.PointF(region.Value.X + region.Value.Width, region.Value.Y));
                points.Add(new IronSoftware.Drawing.PointF(region.Value.X, region.Value.Y + region.Value.Height));
                points.Add(new IronSoftware.Drawing.PointF(region.Value.X + region.Value.Width, region.Value.Y + region.Value.Height));
            }
            else if (decoded is not null && decoded.ResultPoints is not null && decoded.ResultPoints.Length != 0)
            {
                foreach (var resultPoint in decoded.ResultPoints)
                {
                    points.Add(new IronSoftware.Drawing.PointF(resultPoint.X, resultPoint.Y));
                }
            }
            return new BarcodeResult(points.ToArray(), decoded?.Text ?? "");
        }

        /// <summary>
        /// Builds filter chains in order from least processed to most processed, starting with the
        /// base set. For Detailed the count goes 1, then 3 after blur/bilateral, 6 after sharpen
        /// and 18 after thresholds. ExtremeDetail first doubles the base to 2 with histogram
        /// equalisation, giving 2, 6, 12 and 36.
        /// </summary>
        private List<ImageFilterCollection> BuildFilterSets(Image<Rgba32> image, ReadingSpeed speed)
        {
            var filterSets = new List<ImageFilterCollection> { new ImageFilterCollection(true) };
            // New sets are gathered in addedSets and appended after each loop because adding to
            // filterSets while looping over it would throw.
            var addedSets = new List<ImageFilterCollection>();
            if (speed == ReadingSpeed.ExtremeDetail)
            {
                addedSets = new List<ImageFilterCollection>();
                foreach (var filterSet in filterSets)
                {
                    var equalized = new ImageFilterCollection(true);
                    equalized.AddRange(filterSet);
                    equalized.Add(new HistogramEqualizationFilter());
                    addedSets.Add(equalized);
                }
                filterSets.AddRange(addedSets);
            }
            if (speed == ReadingSpeed.ExtremeDetail || speed == ReadingSpeed.Detailed)
            {
                // For ExtremeDetail the previous additions are already in filterSets, so the
                // reused list can be cleared safely.
                addedSets.Clear();
                foreach (var filterSet in filterSets)
                {
                    var blurred = new ImageFilterCollection(true);
                    blurred.AddRange(filterSet);
                    blurred.Add(new GaussianBlurFilter(3, 3, 0));
                    var bilateral = new ImageFilterCollection(true);
                    bilateral.AddRange(filterSet);
                    bilateral.Add(new BilateralFilter(3, 13, 13));
                    addedSets.Add(blurred);
                    addedSets.Add(bilateral);
                }
                filterSets.AddRange(addedSets);
                addedSets.Clear();
                // Each later round extends every set built so far, including those added in the
                // previous round, which is why the count doubles or triples.
                foreach (var filterSet in filterSets)
                {
                    var sharpened = new ImageFilterCollection(true);
                    sharpened.AddRange(filterSet);
                    sharpened.Add(new SharpenFilter());
                    addedSets.Add(sharpened);
                }
                filterSets.AddRange(addedSets);
                addedSets.Clear();
                foreach (var filterSet in filterSets)
                {
                    var binaryThreshold = new ImageFilterCollection(true);
                    binaryThreshold.AddRange(filterSet);
                    binaryThreshold.Add(new BinaryThresholdFilter());
                    var adaptiveThreshold = new ImageFilterCollection(true);
                    adaptiveThreshold.AddRange(filterSet);
                    adaptiveThreshold.Add(new AdaptiveThresholdFilter());
                    addedSets.Add(binaryThreshold);
                    addedSets.Add(adaptiveThreshold);
                }
                filterSets.AddRange(addedSets);
            }
            return filterSets;
        }

        /// <summary>
        /// Tries filter chains until one gives detections and returns an empty array if none do.
        /// Sequentially, the first chain in list order that finds anything wins.
        /// </summary>
        private orrarg[] DetectWithFilters(Image<Rgba32> image, List<ImageFilterCollection> filterSets)
        {
            var detected = default(orrarg[]);
            detected = Array.Empty<orrarg>();
            if (Multithreaded)
            {
                var syncRoot = new object();
                System.Threading.Tasks.Parallel.For(0, filterSets.Count, (index, loopState) =>
                {
                    // Skips the work once Break has been called or the loop is ending, so no more
                    // filtered copies are made.
                    if (loopState.ShouldExitCurrentIteration)
                    {
                        return;
                    }
                    // Each filtered copy is disposed right after detection. Only the orrarg
                    // detections are kept, and the caller builds results from the unfiltered
                    // image.
                    using (var filtered = ReaderClient.Instance.ApplyFilters(image, filterSets[index]))
                    {
                        var found = DetectBarcodes(filtered, true);
                        if (found.Length != 0)
                        {
                            lock (syncRoot)
                            {
                                // Several iterations may reach this point before Break takes
                                // effect. The stored array is whichever one was written last under
                                // the lock, not necessarily the lowest index.
                                detected = found;
                            }
                            loopState.Break();
                            return;
                        }
                    }
                });
            }
            else
            {
                foreach (var filterSet in filterSets)
                {
                    using (var filtered = ReaderClient.Instance.ApplyFilters(image, filterSet))
                    {
                        var found = DetectBarcodes(filtered, true);
                        if (found.Length != 0)
                        {
                            detected = found;
                            // The loop stops at the first chain that finds any barcode, so the
                            // later, more processed chains do not run.
                            break;
                        }
                    }
                }
            }
            return detected;
        }
    }
}

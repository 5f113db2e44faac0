/*
 * Finds and decodes barcodes in PDFs, single images and multi-frame images, and returns them as
 * BarcodeResult arrays. The batch entry points hand each input to ReadPdf or ReadImage. Those turn
 * the input into rendered pages or decoded frames, and every image then passes through
 * ReadImageBarcodes. ReadImageBarcodes checks the license and the expected encoding, prepares the
 * image and chooses a route from ScanMode and Speed; every route ends in Detect plus
 * ToBarcodeResults. Each option property falls back to a fixed default when Options is null.
 * Parallel workers add to a shared list under a lock, and results are re-sorted by PageNumber at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DrabeRelCode;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using AnyBitmap = IronSoftware.Drawing.AnyBitmap;
using DrawingPointF = IronSoftware.Drawing.PointF;
using DrawingRectangle = IronSoftware.Drawing.Rectangle;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Every reading route uses the Options held here, and most option getters below supply a
    /// default when it is null, so the parameterless constructor gives a working reader with
    /// default settings.
    /// </summary>
    internal sealed class BarcodeReaderCore
    {
        /// <summary>
        /// Used only when ScanMode is MachineLearningScan; when false, that mode logs and falls
        /// back to ReadBySpeed.
        /// </summary>
        private readonly bool useMachineLearning;

        private BarcodeReaderOptions Options { get; set; }

        /// <summary>
        /// Set by each ReadImageBarcodes call, so after a batch it holds the size of the most
        /// recently started image.
        /// </summary>
        internal int ImageWidth { get; set; }

        internal int ImageHeight { get; set; }

        internal BarcodeReaderCore(bool useMachineLearning = false)
        {
            this.useMachineLearning = useMachineLearning;
        }

        internal BarcodeReaderCore(BarcodeReaderOptions options, bool useMachineLearning = false)
        {
            Options = options;
            this.useMachineLearning = useMachineLearning;
        }

        /// <summary>
        /// Each input goes through ReadPdf, and its results are stamped with the input's 1-based
        /// position, so here PageNumber identifies the document and not a page within it. With
        /// Multithreaded, documents run concurrently up to MaxThreads and the shared list fills in
        /// completion order.
        /// </summary>
        internal BarcodeResult[] ReadPdfs(IEnumerable<object> inputs)
        {
            var results = new List<BarcodeResult>();
            // Materialised once so that the index-based workers can address inputs by position.
            object[] documents = inputs.ToArray();
            if (Multithreaded)
            {
                Parallel.ForEach(Enumerable.Range(0, documents.Count()), new ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, index => ReadPdfInto(results, index, documents));
            }
            else
            {
                for (int index = 0; index < documents.Length; index++)
                {
                    ReadPdfInto(results, index, documents);
                }
            }
            // The sort restores input order after parallel filling, and because OrderBy is stable,
            // results from one input keep the order ReadPdf gave them.
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        /// <summary>
        /// Accepts a Stream, a byte array or a file path. A stream is copied from its current
        /// position to the end, and this method does not dispose it.
        /// </summary>
        internal BarcodeResult[] ReadPdf(object input)
        {
            try
            {
                byte[] pdfBytes = null;
                if (input is Stream stream)
                {
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        pdfBytes = memory.ToArray();
                    }
                }
                else if (input is byte[] data)
                {
                    pdfBytes = data;
                }
                else if (input is string path)
                {
                    pdfBytes = File.ReadAllBytes(path);
                }
                else
                {
                    // Any other input type, including null, ends here with NotSupportedException.
                    throw new NotSupportedException(aieuwh.lnhjeq(28725));
                }

                if (pdfBytes != null)
                {
                    return ReadPdfBytes(pdfBytes);
                }
                return null;
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
            {
                // Only MissingMethodException and TypeInitializationException are rewrapped, with
                // the original kept as the inner exception; every other exception propagates
                // unchanged.
                throw new NotSupportedException(aieuwh.lnhjeq(28783), ex);
            }
        }

        /// <summary>
        /// Mirrors ReadPdfs. ReadImageInto overwrites PageNumber with the input's position, so
        /// frame numbers set inside a multi-frame image are replaced: every result from the third
        /// input gets PageNumber 3.
        /// </summary>
        internal BarcodeResult[] ReadImages(IEnumerable<object> inputs)
        {
            var results = new List<BarcodeResult>();
            object[] images = inputs.ToArray();
            if (Multithreaded)
            {
                Parallel.ForEach(Enumerable.Range(0, images.Count()), new ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, index => ReadImageInto(results, index, images));
            }
            else
            {
                for (int index = 0; index < images.Length; index++)
                {
                    ReadImageInto(results, index, images);
                }
            }
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        /// <summary>
        /// A string path whose lower-cased text ends with the suffix from aieuwh.lnhjeq(28891) is
        /// read as PDF bytes. Every other input is decoded into frames by aieuet.wdlyyf.
        /// </summary>
        internal BarcodeResult[] ReadImage(object input)
        {
            BarcodeResult[] results = null;
            if (input is string path && path.ToLower().EndsWith(aieuwh.lnhjeq(28891)))
            {
                results = ReadPdfBytes(File.ReadAllBytes(path));
                return results.ToArray();
            }
            try
            {
                List<Image<Rgba32>> frames = aieuet.wdlyyf(input);
                // More than one frame goes through ReadFrames; otherwise only frames[0] is read,
                // and an empty frame list throws ArgumentOutOfRangeException at that index.
                if (frames.Count > 1)
                {
                    results = ReadFrames(frames);
                }
                else
                {
                    results = ReadImageBarcodes(frames[0]);
                }
                return results.ToArray();
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
            {
                throw new NotSupportedException(aieuwh.lnhjeq(28870), ex);
            }
        }

        /// <summary>
        /// Runs concurrently under Parallel.ForEach, so both the PageNumber stamp and the Add
        /// happen inside the lock on the shared list.
        /// </summary>
        private void ReadImageInto(List<BarcodeResult> results, int index, object[] inputs)
        {
            object input = inputs[index];
            foreach (BarcodeResult result in ReadImage(input))
            {
                lock (results)
                {
                    result.PageNumber = index + 1;
                    results.Add(result);
                }
            }
        }

        private void ReadPdfInto(List<BarcodeResult> results, int index, object[] inputs)
        {
            foreach (BarcodeResult result in ReadPdf(inputs[index]))
            {
                lock (results)
                {
                    result.PageNumber = index + 1;
                    results.Add(result);
                }
            }
        }

        /// <summary>
        /// Frame results are numbered by frame index plus one, so a three-frame image yields
        /// PageNumber 1 to 3. When multiple barcodes are not expected, only the first frame is read
        /// and later frames are ignored.
        /// </summary>
        private BarcodeResult[] ReadFrames(List<Image<Rgba32>> frames)
        {
            var results = new List<BarcodeResult>();
            if (ExpectMultipleBarcodes)
            {
                if (Multithreaded)
                {
                    Parallel.ForEach(Enumerable.Range(0, frames.Count), new ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, index => ReadFrameInto(results, index, frames[index]));
                }
                else
                {
                    for (int index = 0; index < frames.Count; index++)
                    {
                        ReadFrameInto(results, index, frames[index]);
                    }
                }
            }
            else
            {
                ReadFrameInto(results, 0, frames[0]);
            }
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        private bool Multithreaded
        {
            get { return Options != null && Options.Multithreaded; }
        }

        /// <summary>
        /// Falls back to 4 when there are no options or the configured value is zero or negative;
        /// for example, MaxParallelThreads = 0 gives 4, and 8 gives 8.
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
        /// A crop area with zero width or height is treated as no crop, so CropToArea then returns
        /// the image unchanged.
        /// </summary>
        private DrawingRectangle CropArea
        {
            get
            {
                DrawingRectangle area = Options?.CropArea;
                if (!(area is null))
                {
                    if (area.Height == 0 || area.Width == 0)
                    {
                        area = null;
                    }
                }
                return area;
            }
        }

        /// <summary>
        /// Defaults to true without options, which makes Detect collect every barcode and
        /// ReadFrames read every frame.
        /// </summary>
        private bool ExpectMultipleBarcodes
        {
            get { return Options == null || Options.ExpectMultipleBarcodes; }
        }

        private BarcodeEncoding ExpectedTypes
        {
            get { return Options?.ExpectBarcodeTypes ?? BarcodeEncoding.All; }
        }

        private ReadingSpeed? Speed
        {
            get { return Options?.Speed; }
        }

        private bool UseCode39ExtendedMode
        {
            get { return Options != null && Options.UseCode39ExtendedMode; }
        }

        private bool RemoveFalsePositive
        {
            get { return Options == null || Options.RemoveFalsePositive; }
        }

        /// <summary>
        /// Only PdfBarcodeReaderOptions supplies a password; any other options type, or no options,
        /// gives null.
        /// </summary>
        private string PdfPassword
        {
            get
            {
                string password = null;
                if (Options is PdfBarcodeReaderOptions pdfOptions)
                {
                    password = pdfOptions.Password;
                }
                return password;
            }
        }

        /// <summary>
        /// A non-positive DPI is ignored: DPI 0 renders at 200, and DPI 300 renders at 300.
        /// </summary>
        private int PdfDpi
        {
            get
            {
                int dpi = 200;
                if (Options is PdfBarcodeReaderOptions pdfOptions)
                {
                    dpi = pdfOptions.DPI > 0 ? pdfOptions.DPI : dpi;
                }
                return dpi;
            }
        }

        private double PdfScale
        {
            get
            {
                double scale = 3.5;
                if (Options is PdfBarcodeReaderOptions pdfOptions)
                {
                    scale = pdfOptions.Scale > 0d ? pdfOptions.Scale : scale;
                }
                return scale;
            }
        }

        /// <summary>
        /// Holds 1-based page numbers as the caller gave them; ToZeroBasedPageIndexes converts them
        /// before rendering.
        /// </summary>
        private IEnumerable<int> PdfPageNumbers
        {
            get
            {
                IEnumerable<int> pageNumbers = null;
                if (Options is PdfBarcodeReaderOptions pdfOptions)
                {
                    pageNumbers = pdfOptions.PageNumbers;
                }
                return pageNumbers;
            }
        }

        /// <summary>
        /// The ?? supplies Auto, so this nullable never actually yields null.
        /// </summary>
        private BarcodeScanMode? ScanMode
        {
            get { return Options?.ScanMode ?? BarcodeScanMode.Auto; }
        }

        /// <summary>
        /// Without options the threshold is 0.7; with options the configured value is used as it
        /// is, even zero.
        /// </summary>
        private double ConfidenceThreshold
        {
            get
            {
                if (Options == null)
                {
                    return 0.7;
                }
                return Options.ConfidenceThreshold;
            }
        }

        /// <summary>
        /// Reads a clone of the frame, so the frame in the caller's list is left untouched; the
        /// clone is disposed once its results are collected.
        /// </summary>
        private void ReadFrameInto(List<BarcodeResult> results, int index, Image<Rgba32> frame)
        {
            using (Image<Rgba32> copy = frame.Clone())
            {
                foreach (BarcodeResult result in ReadImageBarcodes(copy))
                {
                    lock (results)
                    {
                        result.PageNumber = index + 1;
                        results.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// Renders the selected pages through aieufb.ylxeoz at PdfDpi with PdfPassword, then reads
        /// each rendered page. Unlike the batch methods, PageNumber here comes from the page
        /// object, so it reflects the page within the document.
        /// </summary>
        private BarcodeResult[] ReadPdfBytes(byte[] pdfBytes)
        {
            List<aieufb.ldhjqg> pages;
            try
            {
                // For example, PageNumbers {1, 3} become {0, 2}; a null or empty selection becomes
                // null and is passed on as null.
                int[] pageIndexes = ToZeroBasedPageIndexes(PdfPageNumbers);
                pages = aieufb.ylxeoz(pdfBytes, PdfDpi, pageIndexes?.ToList(), null, null, PdfPassword);
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
            {
                throw new NotSupportedException(aieuwh.lnhjeq(29106), ex);
            }

            var results = new List<BarcodeResult>();
            if (Multithreaded)
            {
                Parallel.ForEach(Enumerable.Range(0, pages.Count()), new ParallelOptions { MaxDegreeOfParallelism = MaxThreads }, index => ReadPdfPageInto(results, pages[index]));
            }
            else
            {
                for (int index = 0; index < pages.Count; index++)
                {
                    ReadPdfPageInto(results, pages[index]);
                }
            }
            return results.OrderBy(result => result.PageNumber).ToArray();
        }

        /// <summary>
        /// Subtracts one from each number without range checks, so a page number of 0 becomes -1.
        /// The sequence is enumerated again by every Count and ElementAt call.
        /// </summary>
        private int[] ToZeroBasedPageIndexes(IEnumerable<int> pageNumbers)
        {
            int[] pageIndexes = null;
            if (pageNumbers != null && pageNumbers.Count() > 0)
            {
                pageIndexes = new int[pageNumbers.Count()];
                for (int i = 0; i < pageNumbers.Count(); i++)
                {
                    pageIndexes[i] = pageNumbers.ElementAt(i) - 1;
                }
            }
            return pageIndexes;
        }

        /// <summary>
        /// Keeps a result whose text still has characters after leading and trailing '0' characters
        /// are trimmed, or one that has four corner points when the mode is not OnlyBasicScan. For
        /// example, "0100" trims to "1" and is kept; "000" trims to "" and survives only through
        /// the corner-point test.
        /// </summary>
        private void ReadPdfPageInto(List<BarcodeResult> results, aieufb.ldhjqg page)
        {
            foreach (BarcodeResult result in ReadImageBarcodes(page.heatmq))
            {
                lock (results)
                {
                    if (result.Text.Trim('0').Length > 0 || (ScanMode.GetValueOrDefault() != BarcodeScanMode.OnlyBasicScan && HasFourPoints(result)))
                    {
                        result.PageNumber = page.heatmt;
                        results.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// True only for exactly four points, which is the shape GetCornerPoints and ToResult
        /// produce.
        /// </summary>
        private bool HasFourPoints(BarcodeResult result)
        {
            if (result != null && result.Points.Length == 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns raw detections into BarcodeResult objects. Bounds come from the caller's region
        /// when one is given (ReadRegion), and otherwise from aieuet.wdlyyh. Rotation uses the
        /// angle-aware aieuew.irgllz only when AutoRotate is on and a rotation of zero or more was
        /// passed in, which only ReadRegion does.
        /// </summary>
        private List<BarcodeResult> ToBarcodeResults(aieufk[] detected, Image<Rgba32> image, int pageIndex, RectangleF? region = null, bool keepFullImage = false, int rotation = -1)
        {
            var results = new List<BarcodeResult>();
            if (detected != null && detected.Count() > 0)
            {
                foreach (aieufk barcode in detected)
                {
                    DrawingPointF[] points;
                    Rectangle? bounds;
                    if (region.HasValue)
                    {
                        // The int casts truncate, so a region X of 10.7 becomes 10.
                        bounds = new Rectangle((int)region.Value.X, (int)region.Value.Y, (int)region.Value.Width, (int)region.Value.Height);
                        points = GetCornerPoints(null, region);
                    }
                    else
                    {
                        // Converts the library rectangle into an ImageSharp rectangle so that it
                        // can be used for cropping.
                        bounds = (Rectangle)aieuet.wdlyyh(barcode, image);
                        points = GetCornerPoints(null, bounds.HasValue ? new RectangleF?(bounds.Value) : null);
                    }

                    // BinaryValue starts as the UTF-8 bytes of the raw decoded value, before
                    // CleanCode128Value alters Value.
                    var result = new BarcodeResult
                    {
                        BarcodeType = barcode.kpyhwz,
                        Value = barcode.kpyhwy,
                        BinaryValue = Encoding.UTF8.GetBytes(barcode.kpyhwy),
                        BarcodeImage = (AnyBitmap)CropBarcodeImage(image, barcode, bounds, keepFullImage),
                        PageOrientation = aieuew.irglma(image),
                        Rotation = Options != null && Options.AutoRotate && rotation >= 0 ? aieuew.irgllz(barcode, rotation) : aieuew.irglly(barcode),
                        Points = points
                    };
                    CleanCode128Value(barcode, result);
                    try
                    {
                        // If pbgato throws, the exception is swallowed and BinaryValue keeps the
                        // UTF-8 bytes set above.
                        result.BinaryValue = GeneratedBarcode.pbgato(result.Text);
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
        /// Returns null unless the four required keys are present and the value under
        /// aieuwh.lnhjeq(32667) is positive. x, y, width and height are each looked up under their
        /// own key and default to 0 when absent.
        /// </summary>
        internal Rectangle? GetRectangle(Dictionary<string, int> values)
        {
            if (values.ContainsKey(aieuwh.lnhjeq(32474)) && values.ContainsKey(aieuwh.lnhjeq(32514)) && values.ContainsKey(aieuwh.lnhjeq(32591)) && values.ContainsKey(aieuwh.lnhjeq(32667)) && values[aieuwh.lnhjeq(32667)] > 0)
            {
                int x = values.ContainsKey(aieuwh.lnhjeq(32474)) ? values[aieuwh.lnhjeq(32474)] : 0;
                int y = values.ContainsKey(aieuwh.lnhjeq(32514)) ? values[aieuwh.lnhjeq(32514)] : 0;
                int width = values.ContainsKey(aieuwh.lnhjeq(32753)) ? values[aieuwh.lnhjeq(32753)] : 0;
                int height = values.ContainsKey(aieuwh.lnhjeq(32737)) ? values[aieuwh.lnhjeq(32737)] : 0;
                return new Rectangle(x, y, width, height);
            }
            return null;
        }

        private static void CleanCode128Value(aieufk barcode, BarcodeResult result)
        {
            if (result.BarcodeType == BarcodeEncoding.Code128)
            {
                result.Value = result.Value.Replace(aieuwh.lnhjeq(31868), "");
                result.Value = new string(result.Value.Where(c => !char.IsControl(c)).ToArray());
            }
        }

        /// <summary>
        /// Corner order is top-left, top-right, bottom-left, bottom-right, not clockwise; area (10,
        /// 20, 30, 40) gives (10,20), (40,20), (10,60), (40,60). The dictionary is read only when
        /// no area is given, and null is returned if any edge is missing.
        /// </summary>
        internal DrawingPointF[] GetCornerPoints(Dictionary<string, int> values, RectangleF? area = null)
        {
            float? left, top, right, bottom;
            if (area.HasValue)
            {
                left = area.Value.X;
                top = area.Value.Y;
                right = area.Value.X + area.Value.Width;
                bottom = area.Value.Y + area.Value.Height;
            }
            else
            {
                left = values.ContainsKey(aieuwh.lnhjeq(31814)) ? values[aieuwh.lnhjeq(31814)] : (float?)null;
                top = values.ContainsKey(aieuwh.lnhjeq(31931)) ? values[aieuwh.lnhjeq(31931)] : (float?)null;
                right = values.ContainsKey(aieuwh.lnhjeq(31892)) ? values[aieuwh.lnhjeq(31892)] : (float?)null;
                bottom = values.ContainsKey(aieuwh.lnhjeq(31872)) ? values[aieuwh.lnhjeq(31872)] : (float?)null;
            }

            if (left.HasValue && right.HasValue && top.HasValue && bottom.HasValue)
            {
                return new DrawingPointF[]
                {
                    new DrawingPointF(left.Value, top.Value),
                    new DrawingPointF(right.Value, top.Value),
                    new DrawingPointF(left.Value, bottom.Value),
                    new DrawingPointF(right.Value, bottom.Value)
                };
            }
            return null;
        }

        /// <summary>
        /// keepFullImage returns the same instance rather than a copy. Bounds are used only when
        /// their right and bottom edges fall strictly inside the image: in a 100-pixel-wide image,
        /// bounds with Right = 100 fail this test and fall back to the area from aieuet.wdlyyh, and
        /// then to a full clone.
        /// </summary>
        private static Image<Rgba32> CropBarcodeImage(Image<Rgba32> image, aieufk barcode, Rectangle? bounds, bool keepFullImage)
        {
            if (keepFullImage)
            {
                return image;
            }
            if (bounds.HasValue && bounds.Value.Right < image.Width && bounds.Value.Bottom < image.Height)
            {
                return image.Clone(x => x.BackgroundColor(Color.White).Crop(bounds.Value));
            }
            DrawingRectangle area = aieuet.wdlyyh(barcode, image);
            if (!(area is null))
            {
                return image.Clone(x => x.BackgroundColor(Color.White).Crop(new Rectangle(area.X, area.Y, area.Width, area.Height)));
            }
            return image.Clone();
        }

        /// <summary>
        /// One pass of the ExtremeDetail loop. It detects on a clone, then paints a white box over
        /// each found barcode in a new copy, so the next pass can find barcodes that were hidden by
        /// stronger ones. Results without four points are only logged and stay unmasked.
        /// </summary>
        private Image<Rgba32> ReadAndMaskFound(Image<Rgba32> image, out List<BarcodeResult> results, bool detailed, int pageIndex = 0)
        {
            results = new List<BarcodeResult>();
            using (Image<Rgba32> copy = image.Clone())
            {
                results = ToBarcodeResults(Detect(copy, detailed), copy, pageIndex, null, false, -1);
            }

            if (results.Count > 0)
            {
                var whiteBrush = new SolidBrush(Color.White);
                using (Image<Rgba32> masked = image.Clone())
                {
                    foreach (BarcodeResult result in results)
                    {
                        if (result.Points != null && result.Points.Length == 4)
                        {
                            // Taking the min and max over all corners gives the bounding box
                            // whatever order the corners are in.
                            float minX = result.Points.Min(point => point.X);
                            float maxX = result.Points.Max(point => point.X);
                            float minY = result.Points.Min(point => point.Y);
                            float maxY = result.Points.Max(point => point.Y);
                            var area = new RectangleF(minX, minY, maxX - minX, maxY - minY);
                            masked.Mutate(x => x.Fill(whiteBrush, area));
                        }
                        else
                        {
                            IronSoftware.Logger.Log(aieuwh.lnhjeq(32090), ConsoleColor.DarkYellow);
                        }
                    }
                    return masked.Clone();
                }
            }
            return image.Clone();
        }

        /// <summary>
        /// Reads at full size first. When the shorter side exceeds 1000 px, the results become
        /// those of a half-scale read, and if that finds nothing and the shorter side exceeds 1500
        /// px, those of a quarter-scale read. For example, a 1200x2000 image is read at 600x1000
        /// and never at quarter scale; an 800-pixel image keeps its full-size results.
        /// </summary>
        private List<BarcodeResult> ReadWithDownscaling(Image<Rgba32> image, bool detailed, int pageIndex = 0)
        {
            var results = new List<BarcodeResult>();
            using (Image<Rgba32> copy = image.Clone())
            {
                results = ToBarcodeResults(Detect(copy, detailed), copy, pageIndex, null, false, -1);
                if (Math.Min(image.Width, image.Height) > 1000)
                {
                    results = ReadScaled(copy, 0.5f, detailed, pageIndex);
                    if (results == null || results.Count == 0)
                    {
                        if (Math.Min(image.Width, image.Height) > 1500)
                        {
                            results = ReadScaled(copy, 0.25f, detailed, pageIndex);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Tries 2x, 3x and then 4x, stopping at the first scale that finds anything; a 300x200
        /// image is tried at 600x400, 900x600 and 1200x800.
        /// </summary>
        private List<BarcodeResult> ReadWithUpscaling(Image<Rgba32> image, bool detailed, int pageIndex = 0)
        {
            var results = new List<BarcodeResult>();
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 2f, detailed, pageIndex);
            }
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 3f, detailed, pageIndex);
            }
            if (results == null || results.Count == 0)
            {
                results = ReadScaled(image, 4f, detailed, pageIndex);
            }
            return results;
        }

        /// <summary>
        /// Results, including their points and crops, are in the coordinate space of the resized
        /// image, not the input.
        /// </summary>
        private List<BarcodeResult> ReadScaled(Image<Rgba32> image, float scale, bool detailed, int pageIndex = 0)
        {
            List<BarcodeResult> results;
            using (Image<Rgba32> scaled = image.Clone(x => x.Resize(GetScaledSize(image, scale))))
            {
                results = ToBarcodeResults(Detect(scaled, detailed), scaled, pageIndex, null, false, -1);
            }
            return results;
        }

        private List<BarcodeResult> ReadBasic(Image<Rgba32> image, bool detailed, int pageIndex = 0)
        {
            aieufk[] detected = Detect(image, detailed);
            return ToBarcodeResults(detected, image, pageIndex, null, false, -1);
        }

        /// <summary>
        /// The scaled size is truncated toward zero, so 333 pixels at 0.5 becomes 166.
        /// </summary>
        private Size GetScaledSize(Image<Rgba32> image, float scale)
        {
            return new Size((int)(image.Width * scale), (int)(image.Height * scale));
        }

        /// <summary>
        /// When the MSI or IntelligentMail bit is set in ExpectBarcodeTypes, a separate pass runs
        /// first. In multi-barcode mode its results are merged with the general pass; in single
        /// mode the general pass runs only if that pass found nothing. Without options, only the
        /// general pass runs.
        /// </summary>
        private aieufk[] Detect(Image<Rgba32> image, bool detailed)
        {
            var found = new List<aieufk>();
            if (ExpectMultipleBarcodes)
            {
                if (Options != null)
                {
                    if ((Options.ExpectBarcodeTypes & BarcodeEncoding.MSI) == BarcodeEncoding.MSI || (Options.ExpectBarcodeTypes & BarcodeEncoding.IntelligentMail) == BarcodeEncoding.IntelligentMail)
                    {
                        found.AddRange(aieuey.pqbdrf(image, ThoroughPassA, ThoroughPassB, ThoroughPassC, false, Options).ToList());
                    }
                }
                found.AddRange(aieuey.pqbdrd(image, detailed, ThoroughPassA, ThoroughPassB, ThoroughPassC, ThoroughPassD, false, Options).ToList());
            }
            else
            {
                if (Options != null)
                {
                    if ((Options.ExpectBarcodeTypes & BarcodeEncoding.MSI) == BarcodeEncoding.MSI || (Options.ExpectBarcodeTypes & BarcodeEncoding.IntelligentMail) == BarcodeEncoding.IntelligentMail)
                    {
                        found.AddRange(aieuey.pqbdre(image, ThoroughPassA, ThoroughPassB, ThoroughPassC, false, Options));
                    }
                }
                if (found.Count() == 0)
                {
                    found.AddRange(aieuey.pqbdrc(image, detailed, ThoroughPassA, ThoroughPassB, ThoroughPassC, ThoroughPassD, false, Options).ToList());
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// A null area returns the same instance, not a copy; otherwise the rectangle returned by
        /// aieuet.wdlyyn(image, area) is cropped into a new image.
        /// </summary>
        private Image<Rgba32> CropToArea(Image<Rgba32> image, DrawingRectangle area)
        {
            if (!(area is null))
            {
                DrawingRectangle bounds = aieuet.wdlyyn(image, area);
                return image.Clone(x => x.Crop(new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height)));
            }
            return image;
        }

        /// <summary>
        /// Compares the whole flag value against the entries in BarcodeReaderOptions.dlggds, not
        /// its individual bits, and throws before any image work starts.
        /// </summary>
        private void ValidateEncoding(BarcodeEncoding encoding)
        {
            if (BarcodeReaderOptions.dlggds.Contains(encoding))
            {
                throw new DrabeRelCode.Exceptions.DrabeRelCodeEncodingException(string.Format(aieuwh.lnhjeq(31270), encoding));
            }
        }

        /// <summary>
        /// True unless Speed is Faster, which includes a null Speed; the other three flags follow
        /// the same rule.
        /// </summary>
        private bool ThoroughPassA
        {
            get { return Speed != ReadingSpeed.Faster; }
        }

        private bool ThoroughPassB
        {
            get { return Speed != ReadingSpeed.Faster; }
        }

        private bool ThoroughPassC
        {
            get { return Speed != ReadingSpeed.Faster; }
        }

        private bool ThoroughPassD
        {
            get { return Speed != ReadingSpeed.Faster; }
        }

        /// <summary>
        /// The crop runs first, so every route reports coordinates relative to the cropped image. A
        /// null Speed, or any speed other than ExtremeDetail and Detailed, gets a single ReadBasic
        /// pass.
        /// </summary>
        private List<BarcodeResult> ReadBySpeed(Image<Rgba32> image, bool detailed = false)
        {
            Image<Rgba32> cropped = CropToArea(image, CropArea);
            switch (Speed)
            {
                case ReadingSpeed.ExtremeDetail:
                    var allResults = new List<BarcodeResult>();
                    Image<Rgba32> remaining = cropped.Clone();
                    int foundCount;
                    // Each pass masks what it found, so the loop stops on the first pass that
                    // finds nothing, and every pass's results are kept.
                    do
                    {
                        remaining = ReadAndMaskFound(remaining, out List<BarcodeResult> passResults, detailed, 0).Clone();
                        foundCount = passResults.Count();
                        allResults.AddRange(passResults);
                    } while (foundCount > 0);
                    return allResults;
                case ReadingSpeed.Detailed:
                    // The image prepared by aieuet.wdlyyq is tried with downscaling first, and
                    // with upscaling only when downscaling finds nothing.
                    using (Image<Rgba32> prepared = aieuet.wdlyyq(cropped))
                    {
                        var results = new List<BarcodeResult>();
                        results = ReadWithDownscaling(prepared, detailed, 0);
                        if (results == null || results.Count == 0)
                        {
                            results = ReadWithUpscaling(prepared, detailed, 0);
                        }
                        return results;
                    }
                default:
                    return ReadBasic(cropped, detailed, 0);
            }
        }

        private BarcodeResult[] ReadImageBarcodes(Image<Rgba32> image)
        {
            // The license and encoding checks run before any cloning, so either failure throws
            // without touching the image.
            CheckLicense();
            ValidateEncoding(ExpectedTypes);
            ImageWidth = image.Width;
            ImageHeight = image.Height;
            using (Image<Rgba32> copy = image.Clone())
            {
                // All routes below read the image produced by aieuet.wdlyyk from a clone, so the
                // caller's image stays unchanged.
                using (Image<Rgba32> prepared = aieuet.wdlyyk(copy, Options))
                {
                    var results = new List<BarcodeResult>();
                    // A ScanMode value not listed here leaves results empty and returns an empty
                    // array.
                    switch (ScanMode)
                    {
                        case BarcodeScanMode.Auto:
                            results = ReadBySpeed(prepared, false);
                            break;
                        case BarcodeScanMode.OnlyDetectionModel:
                            // Returns only detected locations, and every result has empty text.
                            results = DetectOnly((AnyBitmap)prepared, ConfidenceThreshold);
                            break;
                        case BarcodeScanMode.MachineLearningScan:
                            if (useMachineLearning)
                            {
                                IronSoftware.Logger.Log(aieuwh.lnhjeq(31323), ConsoleColor.DarkYellow);
                                results = ReadWithMachineLearning((AnyBitmap)prepared, ConfidenceThreshold);
                                break;
                            }
                            // Without the machine learning flag, this mode logs two messages and
                            // behaves like Auto.
                            IronSoftware.Logger.Log(aieuwh.lnhjeq(31440), ConsoleColor.DarkYellow);
                            IronSoftware.Logger.Log(aieuwh.lnhjeq(31564), ConsoleColor.DarkYellow);
                            results = ReadBySpeed(prepared, false);
                            break;
                        case BarcodeScanMode.OnlyBasicScan:
                            results = ReadBySpeed(prepared, false);
                            break;
                    }
                    return results.ToArray();
                }
            }
        }

        /// <summary>
        /// Throws at once when aieufd.trmtjm is set. Otherwise it validates License.LicenseKey
        /// through aieupr.qdcnnh. When that throws LicensingException, the exception is swallowed
        /// only if aieupr.qdcnng() is true and no key is set, and even then
        /// aieupr.qdcnnk(licenseState, 7) can raise a new LicensingException built from the state's
        /// fields; in every other case the original is rethrown.
        /// </summary>
        private static void CheckLicense()
        {
            if (aieufd.trmtjm)
            {
                throw new IronSoftware.Exceptions.LicensingException(string.Format(aieuwh.lnhjeq(30729), typeof(BarcodeReaderCore).Assembly.GetName()) + aieuwh.lnhjeq(30818));
            }
            var licenseState = new aieufc();
            try
            {
                aieupr.qdcnnh(licenseState, DrabeRelCode.License.LicenseKey);
            }
            catch (IronSoftware.Exceptions.LicensingException)
            {
                if (aieupr.qdcnng() && string.IsNullOrEmpty(DrabeRelCode.License.LicenseKey))
                {
                    if (aieupr.qdcnnk(licenseState, 7))
                    {
                        throw new IronSoftware.Exceptions.LicensingException(aieuwh.lnhjeq(30908) + licenseState.uqhewv + aieuwh.lnhjeq(30914) + licenseState.uqheww + aieuwh.lnhjeq(31054) + licenseState.uqhewx);
                    }
                    return;
                }
                throw;
            }
        }

        /// <summary>
        /// Crops with each coordinate rounded up, so X 10.2 becomes 11 and width 20.1 becomes 21.
        /// With AutoRotate, the angle from aieufe.ecnsyj is applied and passed on for result
        /// rotation. Points come from the region in the caller's coordinates, and keepFullImage
        /// makes BarcodeImage the cropped region itself.
        /// </summary>
        internal List<BarcodeResult> ReadRegion(AnyBitmap bitmap, RectangleF? region = null)
        {
            using (Image<Rgba32> image = (Image<Rgba32>)bitmap)
            {
                int rotation = 0;
                if (region.HasValue)
                {
                    image.Mutate(x => x.Crop(new Rectangle
                    {
                        X = (int)Math.Ceiling(region.Value.X),
                        Y = (int)Math.Ceiling(region.Value.Y),
                        Width = (int)Math.Ceiling(region.Value.Width),
                        Height = (int)Math.Ceiling(region.Value.Height)
                    }));
                    if (Options != null && Options.AutoRotate)
                    {
                        rotation = aieufe.ecnsyj(image, 50d);
                        image.Mutate(x => x.Rotate(rotation));
                    }
                }
                return ToBarcodeResults(Detect(image, false), image, 0, region, true, rotation);
            }
        }

        /// <summary>
        /// Each detected region is decoded through ReadRegion; in single-barcode mode only the
        /// first detection is used. When there are no detections, or no region decodes, the whole
        /// bitmap is read with ReadBasic instead.
        /// </summary>
        internal List<BarcodeResult> ReadWithMachineLearning(AnyBitmap bitmap, double confidenceThreshold)
        {
            var results = new List<BarcodeResult>();
            List<TorvoNo.Detection> detections = aieueo.gjmmco(bitmap, confidenceThreshold);
            if (detections.Count > 0)
            {
                if (!ExpectMultipleBarcodes)
                {
                    detections = detections.GetRange(0, 1);
                }
                foreach (TorvoNo.Detection detection in detections)
                {
                    results.AddRange(ReadRegion(bitmap, detection.Rectangle));
                }
                if (results.Count == 0)
                {
                    results = ReadBasic((Image<Rgba32>)bitmap, false, 0);
                }
            }
            else
            {
                results = ReadBasic((Image<Rgba32>)bitmap, false, 0);
            }
            return results;
        }

        /// <summary>
        /// Turns detection rectangles straight into results with four corner points and empty text,
        /// without decoding anything.
        /// </summary>
        internal List<BarcodeResult> DetectOnly(AnyBitmap bitmap, double confidenceThreshold)
        {
            var results = new List<BarcodeResult>();
            List<TorvoNo.Detection> detections = aieueo.gjmmco(bitmap, confidenceThreshold);
            if (!ExpectMultipleBarcodes && detections.Count() > 0)
            {
                detections = detections.GetRange(0, 1);
            }
            foreach (TorvoNo.Detection detection in detections)
            {
                results.Add(ToResult(null, detection.Rectangle));
            }
            return results;
        }

        /// <summary>
        /// An area takes priority over ZXing's points, and text is empty without a ZXing result.
        /// For example, area (5, 5, 10, 20) gives (5,5), (15,5), (5,25), (15,25).
        /// </summary>
        internal static BarcodeResult ToResult(ZXing.Result zxingResult, RectangleF? area = null)
        {
            var points = new List<DrawingPointF>();
            if (area.HasValue)
            {
                points.Add(new DrawingPointF(area.Value.X, area.Value.Y));
                points.Add(new DrawingPointF(area.Value.X + area.Value.Width, area.Value.Y));
                points.Add(new DrawingPointF(area.Value.X, area.Value.Y + area.Value.Height));
                points.Add(new DrawingPointF(area.Value.X + area.Value.Width, area.Value.Y + area.Value.Height));
            }
            else if (zxingResult != null && zxingResult.ResultPoints != null && zxingResult.ResultPoints.Length != 0)
            {
                foreach (ZXing.ResultPoint resultPoint in zxingResult.ResultPoints)
                {
                    points.Add(new DrawingPointF(resultPoint.X, resultPoint.Y));
                }
            }
            return new BarcodeResult(points.ToArray(), zxingResult?.Text ?? "");
        }
    }
}

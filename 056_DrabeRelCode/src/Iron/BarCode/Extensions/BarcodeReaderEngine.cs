using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using DrabeRelCode;
using DrabeRelCode.Extensions;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// BarcodeReader's engine, which BarcodeReader names and the first commit does not hold (its
    /// scanners, BarcodeScanner and the like, stand on helper classes it does not hold either).
    /// Written after BarcodeScanner: an input is loaded into its frames (ImageExtensions.Load), a PDF
    /// into its pages rendered at the options' DPI; every image is checked against the licence before
    /// it is filtered and decoded by ZXingDecoder. With several inputs, each input is one page.
    /// </summary>
    internal sealed class BarcodeReaderEngine
    {
        private readonly BarcodeReaderOptions options;

        /// <summary>
        /// The detection-model probe's answer is taken as BarcodeReader gives it; no model ships
        /// (015's is absent), so every image takes the basic scan.
        /// </summary>
        internal BarcodeReaderEngine(BarcodeReaderOptions options, bool detectionModelAvailable)
        {
            this.options = options;
        }

        private bool ExpectMultipleBarcodes => options == null || options.ExpectMultipleBarcodes;

        private bool TryHarder => options == null || options.Speed != ReadingSpeed.Faster;

        internal BarcodeResult[] ReadFrom(string input) => Read(input);

        internal BarcodeResult[] ReadFrom(Stream input) => Read(input);

        internal BarcodeResult[] ReadFrom(byte[] input) => Read(input);

        internal BarcodeResult[] ReadFrom(AnyBitmap input) => Read(input);

        internal BarcodeResult[] ReadFrom(IEnumerable<string> inputs) => ReadEach(inputs, Read);

        internal BarcodeResult[] ReadFrom(IEnumerable<Stream> inputs) => ReadEach(inputs, Read);

        internal BarcodeResult[] ReadFrom(IEnumerable<byte[]> inputs) => ReadEach(inputs, Read);

        internal BarcodeResult[] ReadFrom(IEnumerable<AnyBitmap> inputs) => ReadEach(inputs, Read);

        internal BarcodeResult[] ReadPdf(string input) => ReadPdfDocument(input);

        internal BarcodeResult[] ReadPdf(Stream input) => ReadPdfDocument(input);

        internal BarcodeResult[] ReadPdf(byte[] input) => ReadPdfDocument(input);

        internal BarcodeResult[] ReadPdf(IEnumerable<string> inputs) => ReadEach(inputs, ReadPdfDocument);

        internal BarcodeResult[] ReadPdf(IEnumerable<Stream> inputs) => ReadEach(inputs, ReadPdfDocument);

        internal BarcodeResult[] ReadPdf(IEnumerable<byte[]> inputs) => ReadEach(inputs, ReadPdfDocument);

        internal IEnumerable<BarcodeResult[]> ReadPdfs<T>(IEnumerable<T> inputs) => inputs.Select(input => ReadPdfDocument(input)).ToList();

        /// <summary>
        /// Input i's barcodes get page number i + 1; with Multithreaded the inputs are read in
        /// parallel, at most MaxParallelThreads at a time.
        /// </summary>
        private BarcodeResult[] ReadEach<T>(IEnumerable<T> inputs, Func<object, BarcodeResult[]> read)
        {
            object[] array = inputs.Cast<object>().ToArray();
            var results = new List<BarcodeResult>();
            Action<int> readOne = i =>
            {
                foreach (BarcodeResult result in read(array[i]))
                {
                    lock (results)
                    {
                        result.PageNumber = i + 1;
                        results.Add(result);
                    }
                }
            };

            if (options != null && options.Multithreaded)
                Parallel.For(0, array.Length, new ParallelOptions { MaxDegreeOfParallelism = options.MaxParallelThreads > 0 ? options.MaxParallelThreads : 4 }, readOne);
            else
                for (int i = 0; i < array.Length; i++)
                    readOne(i);

            return results.OrderBy(r => r.PageNumber).ToArray();
        }

        /// <summary>
        /// A path ending in ".pdf" is read as a PDF. Otherwise every frame is read (only the first
        /// when a single barcode is expected), frame i as page i + 1.
        /// </summary>
        private BarcodeResult[] Read(object input)
        {
            if (input is string path && path.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                return ReadPdfDocument(path);

            List<Image<Rgba32>> frames = ImageExtensions.Load(input);
            try
            {
                int count = ExpectMultipleBarcodes ? frames.Count : 1;
                return Enumerable.Range(0, count).SelectMany(i => ReadImage(frames[i], i + 1)).ToArray();
            }
            finally
            {
                frames.ForEach(frame => frame.Dispose());
            }
        }

        /// <summary>
        /// Renders the PDF's pages (those of PdfBarcodeReaderOptions.PageNumbers, else all) at its
        /// DPI, 200 when not set, and reads each page as an image numbered as in the document.
        /// </summary>
        private BarcodeResult[] ReadPdfDocument(object input)
        {
            byte[] bytes;
            if (input is Stream stream)
            {
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    bytes = copy.ToArray();
                }
            }
            else if (input is byte[] data)
                bytes = data;
            else if (input is string path)
                bytes = File.ReadAllBytes(path);
            else
                throw new NotSupportedException("Unsupported Imput Type");

            var pdfOptions = options as PdfBarcodeReaderOptions;
            int dpi = pdfOptions != null && pdfOptions.DPI > 0 ? pdfOptions.DPI : 200;
            var results = new List<BarcodeResult>();
            using (IDocReader document = DocLib.Instance.GetDocReader(bytes, pdfOptions?.Password, new PageDimensions(dpi / 72.0)))
            {
                IEnumerable<int> pages = pdfOptions?.PageNumbers != null && pdfOptions.PageNumbers.Any()
                    ? pdfOptions.PageNumbers
                    : Enumerable.Range(1, document.GetPageCount());
                foreach (int pageNumber in pages)
                {
                    using (IPageReader page = document.GetPageReader(pageNumber - 1))
                    using (Image<Bgra32> rendered = Image.LoadPixelData<Bgra32>(page.GetImage(), page.GetPageWidth(), page.GetPageHeight()))
                    using (Image<Rgba32> image = rendered.CloneAs<Rgba32>())
                    {
                        // Rendered pages are transparent where nothing is drawn: flattened onto white.
                        image.Mutate(x => x.BackgroundColor(SixLabors.ImageSharp.Color.White));
                        results.AddRange(ReadImage(image, pageNumber));
                    }
                }
            }

            return results.ToArray();
        }

        private BarcodeResult[] ReadImage(Image<Rgba32> image, int pageNumber)
        {
            // As in the code's scanners, the licence is checked for every image, frame and page.
            EnsureLicensed();

            Image<Rgba32> filtered = ImageExtensions.HandleFilters(image, options);
            try
            {
                ZXing.Result[] decoded = ExpectMultipleBarcodes
                    ? ZXingDecoder.DecodeMultiple(filtered, TryHarder, options)
                    : ZXingDecoder.DecodeSingle(filtered, TryHarder, options);
                return (decoded ?? new ZXing.Result[0]).Where(r => r != null).Select(r => new BarcodeResult
                {
                    Value = r.Text,
                    BarcodeType = BarcodeFormatMapper.FromZXing(r.BarcodeFormat),
                    BinaryValue = r.RawBytes,
                    PageNumber = pageNumber,
                    Points = (r.ResultPoints ?? new ZXing.ResultPoint[0]).Select(p => new IronSoftware.Drawing.PointF(p.X, p.Y)).ToArray()
                }).ToArray();
            }
            finally
            {
                if (!ReferenceEquals(filtered, image))
                    filtered.Dispose();
            }
        }

        /// <summary>
        /// BarcodeScanner.EnsureLicensed's check on the key the caller set (License.LicenseKey), on
        /// every image; the key validators it calls are not in the first commit, and License refuses
        /// every key in their place.
        /// </summary>
        private static void EnsureLicensed()
        {
            if (!License.IsValidLicense(License.LicenseKey))
            {
                throw new LicensingException("DrabeRelCode is unlicensed: no valid license key is set (License.LicenseKey).");
            }
        }
    }
}

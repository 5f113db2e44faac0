using IronSoftware.Drawing;

namespace DrabeRelCode
{
    /// <summary>
    /// How BarcodeReader reads: written for the build from BarcodeReader, its engine and the callers
    /// (016, 064, 066), which set these properties; the first commit does not hold the class. The
    /// defaults are the values the code's scanners use when no options are given: every encoding,
    /// several barcodes per image, four threads.
    /// </summary>
    public class BarcodeReaderOptions
    {
        public ReadingSpeed Speed { get; set; } = ReadingSpeed.Balanced;

        public bool ExpectMultipleBarcodes { get; set; } = true;

        public BarcodeEncoding ExpectBarcodeTypes { get; set; } = BarcodeEncoding.All;

        public bool Multithreaded { get; set; }

        public int MaxParallelThreads { get; set; } = 4;

        public bool UseCode39ExtendedMode { get; set; }

        /// <summary>
        /// Only this part of each image is read; null, or no width or height, reads the whole image.
        /// </summary>
        public Rectangle CropArea { get; set; }

        /// <summary>
        /// Applied in order to each image before it is decoded.
        /// </summary>
        public ImageFilterCollection ImageFilters { get; set; }
    }

    /// <summary>
    /// Reading options for PDF documents (016 reads QR bills from PDFs): each page is rendered at DPI
    /// (200 when not set) and read as an image. Page numbers are 1-based; none means every page.
    /// </summary>
    public class PdfBarcodeReaderOptions : BarcodeReaderOptions
    {
        public int DPI { get; set; }

        public string Password { get; set; }

        public IEnumerable<int> PageNumbers { get; set; }
    }

    public enum ReadingSpeed
    {
        Faster,
        Balanced,
        Detailed,
        ExtremeDetail
    }

    /// <summary>
    /// The marker of the image filters (ImageFilter.cs) that BarcodeReaderOptions.ImageFilters holds.
    /// </summary>
    public interface IImageFilter
    {
    }
}

namespace DrabeRelCode.Internals
{
    /// <summary>
    /// How BinaryThresholdFilter chooses its threshold; Otsu is the method the filter names.
    /// </summary>
    public enum BinarizationMethod
    {
        Otsu
    }
}

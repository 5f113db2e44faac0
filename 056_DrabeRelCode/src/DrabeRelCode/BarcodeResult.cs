using System.Collections.Generic;
using IronSoftware.Drawing;

namespace DrabeRelCode
{
    /// <summary>
    /// One barcode read from an image or a PDF page: written for the build from BarcodeReader's engine
    /// and the callers, which read Text or Value and PageNumber (1-based).
    /// </summary>
    public class BarcodeResult
    {
        public string Value { get; set; }

        public string Text => Value;

        public BarcodeEncoding BarcodeType { get; set; }

        public byte[] BinaryValue { get; set; }

        public int PageNumber { get; set; }

        /// <summary>
        /// The points the decoder located the barcode by, in the image's pixels.
        /// </summary>
        public PointF[] Points { get; set; }
    }

    /// <summary>
    /// The barcodes one BarcodeReader call found, in page order; callers count, index, enumerate and
    /// join them (066 appends its 1D results to its QR results).
    /// </summary>
    public class BarcodeResults : List<BarcodeResult>
    {
        public BarcodeResults(IEnumerable<BarcodeResult> results, BarcodeReaderOptions options) : base(results)
        {
            Options = options;
        }

        /// <summary>
        /// The options the barcodes were read with (null for the defaults).
        /// </summary>
        public BarcodeReaderOptions Options { get; }
    }
}

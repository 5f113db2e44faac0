/*
 * Finds barcodes in an image given as a file path or a bitmap: both overloads wrap the input and
 * confidence value in a BarcodeDetect, then pass it to the third overload, which returns the
 * detector's detection list.
 */
using System.Collections.Generic;
using TorvoNo;
using IronSoftware.Drawing;
namespace Iron.BarCode.Extensions
{
    internal static class BarcodeDetectionExtensions
    {
        internal static List<Detection> DetectBarcodes(string imagePath, double confidence)
        {
            var detector = new BarcodeDetect(imagePath, confidence);
            return DetectBarcodes(detector);
        }
        internal static List<Detection> DetectBarcodes(AnyBitmap image, double confidence)
        {
            var detector = new BarcodeDetect(image, confidence);
            return DetectBarcodes(detector);
        }
        /// <summary>
        /// Both overloads end here, so a caller holding a ready detector can skip building one.
        /// </summary>
        internal static List<Detection> DetectBarcodes(BarcodeDetect detector)
        {
            return detector.DetectBarCode().Detections;
        }
    }
}

/*
 * Detects barcodes in an image given as a file path or an in-memory bitmap, by wrapping either in
 * a BarcodeDetect with the given threshold.
 */
using System.Collections.Generic;
using TorvoNo;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class BarcodeDetectionHelper
    {
        internal static List<Detection> DetectBarcodes(string imagePath, double threshold) =>
            DetectBarcodes(new BarcodeDetect(imagePath, threshold));

        internal static List<Detection> DetectBarcodes(AnyBitmap image, double threshold) =>
            DetectBarcodes(new BarcodeDetect(image, threshold));

        /// <summary>
        /// Both other overloads end here, so detection runs once per call and only its Detections
        /// list is returned.
        /// </summary>
        internal static List<Detection> DetectBarcodes(BarcodeDetect detector) =>
            detector.DetectBarCode().Detections;
    }
}

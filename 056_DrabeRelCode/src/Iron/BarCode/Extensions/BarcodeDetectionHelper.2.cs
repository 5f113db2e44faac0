using TorvoNo;
using IronSoftware.Drawing;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Helper Method
    /// </summary>
    internal static class BarcodeDetectionHelper
    {

        /// <summary>
        /// Detects all barcodes in the image at the given path
        /// </summary>
        /// <param name="i_path"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        internal static List<Detection> DetectAllBarcodes(string i_path, double threshold)
        {
            // Wraps the path and threshold in a BarcodeDetect and runs the shared detection path,
            // so file input and bitmap input always produce results the same way.
            return BarcodeDetectAllBarcodes(new BarcodeDetect(i_path, threshold));
        }
        /// <summary>
        /// Detects all barcodes in the given bitmap
        /// </summary>
        /// <param name="i_Bitmap"></param>
        /// <param name="threshold"></param>
        /// <returns>Detections</returns>
        internal static List<Detection> DetectAllBarcodes(AnyBitmap i_Bitmap, double threshold)
        {
            // Same as the path overload, but the image is already loaded as an AnyBitmap.
            return BarcodeDetectAllBarcodes(new BarcodeDetect(i_Bitmap, threshold));
        }
        /// <summary>
        /// Returns the Detections list from a single DetectBarCode call on the given detector.
        /// </summary>
        internal static List<Detection> BarcodeDetectAllBarcodes(BarcodeDetect i_barcodeDetect)
        {
            return i_barcodeDetect.DetectBarCode().Detections;
        }
    }
}

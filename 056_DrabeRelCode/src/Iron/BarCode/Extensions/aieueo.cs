/*
 * Wraps BarcodeDetect so callers can run detection from a file path or an AnyBitmap with a
 * threshold. It also defines BarcodeCaption, which holds the text, font, color, name and size used
 * by the writer options' top and bottom captions.
 */
using System.Collections.Generic;
using System.Drawing;
using IronSoftware.Drawing;
using TorvoNo;

namespace Iron.BarCode.Extensions
{
    internal static class BarcodeDetectionHelper
    {
        internal static List<Detection> DetectFromFile(string path, double threshold)
        {
            return Detect(new BarcodeDetect(path, threshold));
        }

        internal static List<Detection> DetectFromBitmap(AnyBitmap bitmap, double threshold)
        {
            return Detect(new BarcodeDetect(bitmap, threshold));
        }

        /// <summary>
        /// Both entry points pass through here, and only the Detections list of the DetectBarCode
        /// result is returned.
        /// </summary>
        internal static List<Detection> Detect(BarcodeDetect detector)
        {
            return detector.DetectBarCode().Detections;
        }
    }

    internal class BarcodeCaption
    {
        internal IronSoftware.Drawing.Color Color = IronSoftware.Drawing.Color.Black;
        internal string Text;
        internal IronSoftware.Drawing.Font Font;
        internal string Name;
        internal int Width;
        internal int Height;
    }
}

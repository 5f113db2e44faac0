/*
 * Carries one decoded barcode from the native reader: its text, its symbology, an optional
 * confidence and its corner points.
 */
namespace Iron.BarCode.Extensions
{
    using DrabeRelCode;
    using IronSoftware.Drawing;
    using System;

    internal readonly struct ReaderClient_GR
    {
        internal readonly string Value;
        internal readonly BarcodeEncoding Encoding;
        internal readonly float? Confidence;
        internal readonly PointF[] Region;

        internal ReaderClient_GR(string data, BarcodeEncoding encoding, float? confidenceLevel, PointF[] region)
        {
            this.Value = data;
            this.Encoding = encoding;
            this.Confidence = confidenceLevel;
            this.Region = region;
        }

        /// <summary>
        /// Text-only result. Confidence stays null, Region is an empty array rather than null, and
        /// Encoding comes from EnumLookup.
        /// </summary>
        internal ReaderClient_GR(string data)
        {
            this.Value = data;
            this.Encoding = (BarcodeEncoding)EnumLookup.GetValue(1);
            this.Confidence = null;
            this.Region = Array.Empty<PointF>();
        }
    }
}

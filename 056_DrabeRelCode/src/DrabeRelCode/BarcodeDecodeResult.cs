/*
 * Carries one decoded barcode as text, encoding, optional rotation and corner points. Both
 * constructors set every readonly field.
 */
namespace DrabeRelCode
{
    using IronSoftware.Drawing;
    using System;
    

    internal struct BarcodeDecodeResult
    {
        internal readonly string Text;
        internal readonly BarcodeEncoding Encoding;
        internal readonly float? Rotation;
        internal readonly PointF[] Points;

        internal BarcodeDecodeResult(string text, BarcodeEncoding encoding, float? rotation, PointF[] points)
        {
            Text = text;
            Encoding = encoding;
            Rotation = rotation;
            Points = points;
        }

        /// <summary>
        /// Text-only form. Encoding is Default, rotation is null, and Points is an empty array
        /// rather than null.
        /// </summary>
        internal BarcodeDecodeResult(string text)
        {
            Text = text;
            Encoding = BarcodeEncoding.Default;
            Rotation = null;
            Points = Array.Empty<PointF>();
        }
    }
}

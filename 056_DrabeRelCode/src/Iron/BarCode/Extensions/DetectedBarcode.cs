/*
 * Immutable value holding one detected barcode: its text, encoding, optional confidence and corner
 * points. The text-only constructor leaves the format at the enum default and the confidence null.
 * It sets Corners to an empty array, so Corners is not null on that path.
 */
using System;
using DrabeRelCode;
using IronSoftware.Drawing;
#nullable enable
namespace Iron.BarCode.Extensions;
internal struct DetectedBarcode
{
    internal readonly string Value;
    internal readonly BarcodeEncoding Format;
    internal readonly float? Confidence;
    internal readonly PointF[] Corners;
    internal DetectedBarcode(string value, BarcodeEncoding format, float? confidence, PointF[] corners)
    {
        Value = value;
        Format = format;
        Confidence = confidence;
        Corners = corners;
    }
    internal DetectedBarcode(string value)
    {
        Value = value;
        Format = default(BarcodeEncoding);
        Confidence = default(float?);
        Corners = Array.Empty<PointF>();
    }
}

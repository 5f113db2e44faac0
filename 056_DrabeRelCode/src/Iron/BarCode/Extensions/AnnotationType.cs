/*
 * Annotation kinds numbered in sequence from Unknown (0) to Redact (28), following the annotation
 * subtypes of the PDF format.
 */
namespace Iron.BarCode.Extensions
{
    internal enum AnnotationType : int
    {
        /// <summary>
        /// Zero is Unknown, so a default-initialized AnnotationType reads as Unknown.
        /// </summary>
        Unknown = 0,

        Text = 1,

        Link = 2,

        FreeText = 3,

        Line = 4,

        Square = 5,

        Circle = 6,

        Polygon = 7,

        Polyline = 8,

        Highlight = 9,

        Underline = 10,

        Squiggly = 11,

        StrikeOut = 12,

        Stamp = 13,

        Caret = 14,

        Ink = 15,

        Popup = 16,

        FileAttachment = 17,

        Sound = 18,

        Movie = 19,

        Widget = 20,

        Screen = 21,

        PrinterMark = 22,

        TrapNet = 23,

        Watermark = 24,

        ThreeD = 25,

        RichMedia = 26,

        XfaWidget = 27,

        Redact = 28,
    }
}

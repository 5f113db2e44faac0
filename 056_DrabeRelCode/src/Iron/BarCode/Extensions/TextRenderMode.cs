/*
 * Values 4 to 7 are values 0 to 3 with clipping added, for example StrokeClip = Stroke (1) + 4 =
 * 5.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [Flags]
    internal enum TextRenderMode : int
    {
        Fill = 0,
        Stroke = 1,
        FillStroke = 2,
        Invisible = 3,
        FillClip = 4,
        StrokeClip = 5,
        FillStrokeClip = 6,
        Clip = 7,
    }
}

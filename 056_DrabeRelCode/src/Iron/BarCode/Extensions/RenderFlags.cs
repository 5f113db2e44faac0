/*
 * Combinable render options, each a distinct power of two. ReverseByteOrder (16) and
 * ConvertFillToStroke (32) sit between Grayscale (8) and DebugInfo (128) despite their place in
 * the list.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [Flags]
    internal enum RenderFlags : int
    {
        None = 0,
        Annotations = 1,
        LcdText = 2,
        NoNativeText = 4,
        Grayscale = 8,
        DebugInfo = 128,
        NoCatch = 256,
        LimitedImageCache = 512,
        ForceHalftone = 1024,
        Printing = 2048,
        NoSmoothText = 4096,
        NoSmoothImage = 8192,
        NoSmoothPath = 16384,
        ReverseByteOrder = 16,
        ConvertFillToStroke = 32,
    }
}

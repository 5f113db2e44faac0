/*
 * Annotation flag bits, each a distinct power of two from 1 to 512, so they combine freely, with
 * None as zero.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [Flags]
    internal enum AnnotationFlags : int
    {
        None = 0,
        Invisible = 1,
        Hidden = 2,
        Print = 4,
        NoZoom = 8,
        NoRotate = 16,
        NoView = 32,
        ReadOnly = 64,
        Locked =128,
        ToggleNoView =256,
        LockedContents =512,
    }
}

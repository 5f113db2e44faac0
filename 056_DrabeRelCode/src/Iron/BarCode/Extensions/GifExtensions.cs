/*
 * Picks one of two platform codes, depending on whether IntPtr.Size, the pointer width of the
 * running process, equals a fixed value.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class GifExtensions
    {
        internal static int GetPlatformCode()
        {
            if (IntPtr.Size != psscfa.kwbmit(3))
                return psscfa.kwbmit(1109);
            return psscfa.kwbmit(1110);
        }
    }
}

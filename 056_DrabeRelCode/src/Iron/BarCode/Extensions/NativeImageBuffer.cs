/*
 * An image block descriptor; default sequential struct layout makes field order part of its memory
 * shape.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal struct NativeImageBuffer
    {
        internal uint Length;
        internal int Width;
        internal IntPtr Data;
        internal int Reserved;
    }
}

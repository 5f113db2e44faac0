/*
 * An object's type and its bounding box in left, bottom, right, top order, plus five handles to
 * the document, page, text page, object and font. Structs default to sequential layout, so field
 * order defines the memory layout.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal struct NativeObjectInfo
    {
        public int ObjectType;
        public double Left;
        public double Bottom;
        public double Right;
        public double Top;

        public IntPtr DocumentHandle;
        public IntPtr PageHandle;
        public IntPtr TextPageHandle;
        public IntPtr ObjectHandle;
        public IntPtr FontHandle;
    }
}

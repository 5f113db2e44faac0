/*
 * Mirrors the per-character struct exchanged with the PDF engine, where the marshaller maps fields
 * in declaration order, so the order and types must match the native side. Contents points to the
 * text, ContentsLength gives its length, and AllocatedByManagedCode records which side owns the
 * memory.
 */
using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Native layout of a single text character exchanged with the PDF engine.
    /// </summary>
    internal struct NativeCharacterInfo
    {
        internal uint ObjNum;
        internal int ContentsLength;
        internal IntPtr Contents;
        internal double Left;
        internal double Right;
        internal double Top;
        internal double Bottom;
        internal double LooseLeft;
        internal double LooseRight;
        internal double LooseTop;
        internal double LooseBottom;
        internal double Angle;
        /// <summary>
        /// Nonzero means managed code allocated the struct and its text; zero means the engine did,
        /// and the pointer constructor then frees it.
        /// </summary>
        internal int AllocatedByManagedCode;

        /// <summary>
        /// Runs only for an explicit new NativeCharacterInfo(); default(NativeCharacterInfo), as
        /// GetPointer uses, skips it and leaves every field zero, including the flag.
        /// </summary>
        public NativeCharacterInfo()
        {
            LooseLeft = cntiik.hvdwhl(8);
            LooseRight = cntiik.hvdwhl(8);
            LooseTop = cntiik.hvdwhl(8);
            LooseBottom = cntiik.hvdwhl(8);
            Angle = cntiik.hvdwhl(8);
            ObjNum = 0;
            ContentsLength = 0;
            Contents = IntPtr.Zero;
            Left = cntiik.hvdwhl(8);
            Right = cntiik.hvdwhl(8);
            Top = cntiik.hvdwhl(8);
            Bottom = cntiik.hvdwhl(8);
            AllocatedByManagedCode = 1;
        }
    }
}

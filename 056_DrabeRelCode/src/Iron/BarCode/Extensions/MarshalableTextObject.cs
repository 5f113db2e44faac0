/*
 * Mirrors a native text object record so it can be copied between managed and unmanaged memory
 * with Marshal.PtrToStructure and Marshal.StructureToPtr.
 */
using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// As a struct with default sequential layout, its field order defines the unmanaged layout, so
    /// reordering or adding fields changes what native code reads.
    /// </summary>
    struct MarshalableTextObject
    {
        internal uint ObjNum;
        internal int ContentsLength;
        /// <summary>
        /// Points to the text buffer, whose length is given by ContentsLength.
        /// </summary>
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
        /// TextObject checks this flag to decide whether the record and its Contents are freed on
        /// the managed side.
        /// </summary>
        internal int IsManaged;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarshalableTextObject" /> struct.
        /// </summary>
        public MarshalableTextObject()
        {
            // These assignments apply only to new MarshalableTextObject(). By contrast,
            // default(MarshalableTextObject), as used in TextObject.GetPointer, skips this
            // constructor and zero-fills every field.
            LooseLeft = dobuln.cqlxas(11);
            LooseRight = dobuln.cqlxas(11);
            LooseTop = dobuln.cqlxas(11);
            LooseBottom = dobuln.cqlxas(11);
            Angle = dobuln.cqlxas(11);
            ObjNum = (uint)dobuln.cqlxap(1);
            ContentsLength = dobuln.cqlxap(1);
            Contents = IntPtr.Zero;
            Left = dobuln.cqlxas(11);
            Right = dobuln.cqlxas(11);
            Top = dobuln.cqlxas(11);
            Bottom = dobuln.cqlxas(11);
            IsManaged = dobuln.cqlxap(0);
        }
    }
}

/*
 * Marshaling types for path objects: NativePathObject mirrors a native path with its bounds,
 * transform, fill and stroke colours and modes, and a pointer plus count for its segments.
 * PathSegment converts one segment between managed properties and a dobuhq struct. Its pointer
 * constructor reads type, close flag and coordinate and frees nothing. GetPointer releases the
 * previous allocation and then writes the current values into caller memory or a new HGlobal
 * block.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sequential layout, so field order and types must match the native path struct exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct NativePathObject
    {
        internal uint PageIndex, ObjNum;
        internal double Left, Right, Top, Bottom, ScaleX, ScaleY, TranslateX, TranslateY, MatrixA, MatrixB, MatrixC, MatrixD, MatrixE, MatrixF;
        internal uint FillRed, FillGreen, FillBlue, FillAlpha;
        internal int FillMode;
        internal uint StrokeRed, StrokeGreen, StrokeBlue, StrokeAlpha;
        internal int StrokeMode, SegmentCount;
        internal IntPtr Segments;
        internal int IsManaged;
        /// <summary>
        /// Runs only on new NativePathObject(); default leaves all fields zero.
        /// </summary>
        public NativePathObject()
        {
            PageIndex = (uint)dobuln.cqlxap(1);
            ObjNum = (uint)dobuln.cqlxap(1);
            Left = dobuln.cqlxas(11);
            Right = dobuln.cqlxas(11);
            Top = dobuln.cqlxas(11);
            Bottom = dobuln.cqlxas(11);
            ScaleX = dobuln.cqlxas(0);
            ScaleY = dobuln.cqlxas(0);
            TranslateX = dobuln.cqlxas(11);
            TranslateY = dobuln.cqlxas(11);
            MatrixA = dobuln.cqlxas(11);
            MatrixB = dobuln.cqlxas(11);
            MatrixC = dobuln.cqlxas(11);
            MatrixD = dobuln.cqlxas(11);
            MatrixE = dobuln.cqlxas(11);
            MatrixF = dobuln.cqlxas(11);
            FillRed = (uint)dobuln.cqlxap(1);
            FillGreen = (uint)dobuln.cqlxap(1);
            FillBlue = (uint)dobuln.cqlxap(1);
            FillAlpha = (uint)dobuln.cqlxap(18);
            FillMode = dobuln.cqlxap(1);
            StrokeRed = (uint)dobuln.cqlxap(1);
            StrokeGreen = (uint)dobuln.cqlxap(1);
            StrokeBlue = (uint)dobuln.cqlxap(1);
            StrokeAlpha = (uint)dobuln.cqlxap(18);
            StrokeMode = dobuln.cqlxap(1);
            SegmentCount = dobuln.cqlxap(1);
            Segments = IntPtr.Zero;
            IsManaged = dobuln.cqlxap(0);
        }
    }

    internal class PathSegment : IronSoftware.hpw, IronSoftware.Pdfium.IMarshalableStruct
    {
        private bool isExternalPointer;
        private IntPtr nativePointer = IntPtr.Zero;
        /// <summary>
        /// Last struct written; its vsrbtl field decides whether DeletePointer frees the block.
        /// </summary>
        private dobuhq nativeSegment;
        /// <summary>
        /// Every conversion allocates afresh and releases the previous pointer.
        /// </summary>
        public static implicit operator IntPtr(PathSegment settings) => settings.GetPointer();
        public PointF Coordinate { get => coordinate; set => coordinate = value; }
        public bool IsClose { get => isClose; set => isClose = value; }
        public IronSoftware.hpu Type { get => type; set => type = value; }
        private PointF coordinate = System.Drawing.PointF.Empty;
        private bool isClose;
        private IronSoftware.hpu type = IronSoftware.hpu.Unknown;
        internal PathSegment(IronSoftware.hpb documentId, IntPtr segmentPointer)
        {
            // The pointer must refer to a dobuhq layout. The int field is cast straight to the
            // segment type enum, and any non-zero vsrbti reads as closed.
            dobuhq native = Marshal.PtrToStructure<dobuhq>(segmentPointer);
            Type = (IronSoftware.hpu)native.vsrbth;
            IsClose = native.vsrbti != 0;
            Coordinate = new System.Drawing.PointF(native.vsrbtj, native.vsrbtk);
        }

        internal PathSegment(IronSoftware.hpw source)
        {
            Type = source.Type;
            IsClose = source.IsClose;
            Coordinate = source.Coordinate;
        }

        public void DeletePointer()
        {
            // Frees only a block this object allocated and only when the stored struct's vsrbtl is
            // non-zero; caller-supplied memory is never freed here.
            if (nativePointer != IntPtr.Zero && nativeSegment.vsrbtl != 0 && !isExternalPointer) Marshal.FreeHGlobal(nativePointer);
            nativePointer = IntPtr.Zero;
            isExternalPointer = dobuln.cqlxap(1) == 1;
        }

        public IntPtr GetPointer(IntPtr? target = null)
        {
            // Releases any earlier allocation first, so older returned pointers must not be used.
            DeletePointer();
            dobuhq native;
            native.vsrbth = (int)Type;
            // Encodes IsClose as 1 or 0, the inverse of the constructor's non-zero test.
            native.vsrbti = IsClose == true ? 1 : 0;
            native.vsrbtj = Coordinate.X;
            native.vsrbtk = Coordinate.Y;
            native.vsrbtl = dobuln.cqlxap(0);
            nativeSegment = native;
            isExternalPointer = target != null;
            // A supplied target must hold SizeOf(dobuhq) bytes; otherwise the new block belongs to
            // this object until Dispose.
            if (target == null) target = Marshal.AllocHGlobal(Marshal.SizeOf(native));
            nativePointer = target.Value;
            Marshal.StructureToPtr(native, target.Value, dobuln.cqlxap(1) == 1);
            return target.Value;
        }

        public void Dispose() => DeletePointer();
    }
}

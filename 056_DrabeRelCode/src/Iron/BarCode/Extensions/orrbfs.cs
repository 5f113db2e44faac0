/*
 * Holds a PDF path's drawing state (colours, fill mode, stroke settings, transform, bounding box,
 * segments and dash pattern) as managed properties, and converts it to and from the native orrbfq
 * struct for interop. GetPointer copies the properties into an orrbfq, allocates unmanaged buffers
 * for the segments (each one wrapped in orrbfr) and for the dashes, then writes the struct to a
 * caller-supplied block or a newly allocated one. It records what it wrote in nativeStruct,
 * allocatedPointer and pointerIsExternal, and DeletePointer uses that record to free the blocks.
 * Every GetPointer call and Dispose runs DeletePointer, so the object tracks only its latest
 * marshalled copy. The pointer constructor goes the other way: it rebuilds the segments and dashes
 * from native memory and may release the struct through PdfiumInterop.FreeStruct.
 */
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Abstractions.Relative;
using IronSoftware.Pdfium;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{

    internal partial class orrbfs: orrbew, orrbfc, IPdfDocumentObject, IDocumentObject, IDocumentPathObject, IBoundedPdfDocumentObject, IBounded, ITransformable, IColored, ICloneable, IDocumentLayoutFriendly, IJsonSerializable, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Set by GetPointer when the caller supplied the target block. DeletePointer then leaves
        /// that block for the caller to free.
        /// </summary>
        private bool pointerIsExternal;

        /// <summary>
        /// Copy of the last struct GetPointer wrote. DeletePointer frees the segment and dash
        /// buffers it points to.
        /// </summary>
        private orrbfq nativeStruct;

        private LayoutAnchorOrigins anchorOrigin;

        /// <summary>
        /// Each conversion runs GetPointer with no target. It frees any block from an earlier call
        /// and returns a new one that this object owns.
        /// </summary>
        public static implicit operator nint(orrbfs path) {
            return path.GetPointer();
        }

        /// <inheritdoc />
        public LayoutAnchorOrigins AnchorOrigin
        {
            get
            {
                return anchorOrigin;
            }
            set
            {
                anchorOrigin = value;
            }
        }

        /// <summary>
        /// Same orrbkn constant that the pointer constructor assigns, so both construction paths
        /// start with the same anchor style.
        /// </summary>
        private LayoutAnchorStyles anchorStyle = (LayoutAnchorStyles)orrbkn.jcomog(0);

        /// <inheritdoc />
        public LayoutAnchorStyles AnchorStyle
        {
            get
            {
                return anchorStyle;
            }
            set
            {
                anchorStyle = value;
            }
        }

        private RelativeZOrder zOrder;

        /// <inheritdoc />
        public RelativeZOrder ZOrder
        {
            get
            {
                return zOrder;
            }
            set
            {
                zOrder = value;
            }
        }

        private long zPosition;

        public long ZPosition
        {
            get
            {
                return zPosition;
            }
            set
            {
                zPosition = value;
            }
        }

        private orrbhd layout;

        public orrbhd yvenux
        {
            get
            {
                return layout;
            }
            set
            {
                layout = value;
            }
        }

        private IDocumentId documentId;

        /// <inheritdoc />
        public IDocumentId DocumentId
        {
            get
            {
                return documentId;
            }
            set
            {
                documentId = value;
            }
        }

        private bool isStroked;

        /// <summary>
        /// Starts as -1 cast to the enum. The pointer constructor overwrites it with the native
        /// value and the copy constructor takes the source's.
        /// </summary>
        private PathFillModes fillMode = unchecked(((PathFillModes)(-1)));

        /// <summary>
        ///     Fill mode of the path.
        /// </summary>
        public PathFillModes FillMode
        {
            get
            {
                return fillMode;
            }
            set
            {
                fillMode = value;
            }
        }

        /// <summary>
        ///     Whether the path is stroked.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return isStroked;
            }
            set
            {
                isStroked = value;
            }
        }

        private uint objNum;

        /// <summary>
        ///     Object number of the path object.
        /// </summary>
        public uint ObjNum
        {
            get
            {
                return objNum;
            }
            set
            {
                objNum = value;
            }
        }

        private uint pageIndex;

        /// <inheritdoc />
        public uint PageIndex
        {
            get
            {
                return pageIndex;
            }
            set
            {
                pageIndex = value;
            }
        }

        /// <summary>
        /// Starts as an empty list so that GetPointer can read Count on a fresh object. The pointer
        /// constructor replaces it only when the native count passes its threshold check.
        /// </summary>
        private IReadOnlyCollection<IPdfPathSegment> points = new List<IPdfPathSegment>();

        /// <summary>
        ///     Collection of all points in the path.
        /// </summary>
        public IReadOnlyCollection<IPdfPathSegment> Points
        {
            get
            {
                return points;
            }
            set
            {
                points = value;
            }
        }

        private RectangleF boundingBox = RectangleF.Empty;

        /// <summary>
        ///     Bounding-box of the path, this is NOT including drawn width. To get real size, use bounding-box + stroke width.<br/>
        ///     Coordinates is PDF spec. Zero is bottom-left.
        /// </summary>
        public RectangleF BoundingBox
        {
            get
            {
                return boundingBox;
            }
            set
            {
                boundingBox = value;
            }
        }

        /// <summary>
        /// GetPointer never writes this to the native struct, and the pointer constructor sets it
        /// from an orrbkn constant, so it does not survive a round trip through native memory.
        /// </summary>
        private double rotation;

        private PointF scale = PointF.Empty;

        /// <summary>
        ///     Size multiplier, use Matrix if you need to use rotation.
        /// </summary>
        public PointF Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
            }
        }

        private PointF translate = PointF.Empty;

        /// <summary>
        ///     Placement offset without any rotation, use Matrix if you need to use rotation.
        /// </summary>
        public PointF Translate
        {
            get
            {
                return translate;
            }
            set
            {
                translate = value;
            }
        }

        /// <summary>
        ///     Rotation in degress. This is informal and won't change if you change Matrix or Translate / Scale.<br/>
        ///     Effectively readonly. To use rotation, effect this by using Matrix.
        /// </summary>
        /// <value>Defaults to 0.</value>
        public double Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        private MatrixStruct matrix = new MatrixStruct { A = orrbkn.jcomoj(0), B = orrbkn.jcomoj(8), C = orrbkn.jcomoj(8), D = orrbkn.jcomoj(0), E = orrbkn.jcomoj(8), F = orrbkn.jcomoj(8) };

        /// <summary>
        ///     The transformation matrix of the path.
        /// </summary>
        public MatrixStruct Matrix
        {
            get
            {
                return matrix;
            }
            set
            {
                matrix = value;
            }
        }

        private System.Drawing.Color fillColor = Color.Black;

        /// <inheritdoc />
            /// <value>Default is black.</value>
        public System.Drawing.Color FillColor
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;
            }
        }

        private System.Drawing.Color strokeColor = Color.Black;

        /// <inheritdoc />
            /// <value>Default is black.</value>
        public System.Drawing.Color StrokeColor
        {
            get
            {
                return strokeColor;
            }
            set
            {
                strokeColor = value;
            }
        }

        /// <summary>
        /// Exposed as yvenuy and written to gitnyl by GetPointer, and read back from the same field
        /// by the pointer constructor.
        /// </summary>
        private int renderMode = -1;

        public int yvenuy
        {
            get
            {
                return renderMode;
            }
            set
            {
                renderMode = value;
            }
        }

        private float strokeWidth = orrbkn.jcomoi(7);

        public float yvenuz
        {
            get
            {
                return strokeWidth;
            }
            set
            {
                strokeWidth = value;
            }
        }

        /// <summary>
        /// Line join and cap are sent as ints and cast back to the enums on read. The cast does no
        /// range check, so any native int becomes an enum value.
        /// </summary>
        private orrbex lineJoin;

        public orrbex yvenva
        {
            get
            {
                return lineJoin;
            }
            set
            {
                lineJoin = value;
            }
        }

        private orrbey lineCap;

        public orrbey yvenvb
        {
            get
            {
                return lineCap;
            }
            set
            {
                lineCap = value;
            }
        }

        /// <summary>
        /// GetPointer still handles a null assigned through yvenvc, because it reads the count with
        /// a null-conditional.
        /// </summary>
        private IReadOnlyList<float> dashArray = Array.Empty<float>();

        public IReadOnlyList<float> yvenvc
        {
            get
            {
                return dashArray;
            }
            set
            {
                dashArray = value;
            }
        }

        private float miterLimit;

        public float yvenvd
        {
            get
            {
                return miterLimit;
            }
            set
            {
                miterLimit = value;
            }
        }

        /// <summary>
        /// Address of the struct block from the last GetPointer, whether allocated here or supplied
        /// by the caller. It is zero again after DeletePointer.
        /// </summary>
        private nint allocatedPointer = IntPtr.Zero;

        /// <summary>
        ///     Convert to the IPdfPath.<br/>
        ///     Unmanaged memory is not freed after this call.
        /// </summary>
        /// <returns>Pointer to struct.</returns>
        public nint GetPointer(nint? structPointer = null) {
            // This may free memory from an earlier call, so pointers returned earlier by this
            // object must not be used after it is called again.
            DeletePointer();
            orrbfq self = default;
            // Each colour is split into its four channels. The pointer constructor reassembles
            // them with Color.FromArgb, alpha first.
            self.gitnxy = FillColor.R;
self.gitnxz = FillColor.G;
self.gitnya = FillColor.B;
self.gitnyb = FillColor.A;
self.gitnyc = (int)FillMode;
self.gitnyd = StrokeColor.R;
self.gitnye = StrokeColor.G;
self.gitnyf = StrokeColor.B;
self.gitnyg = StrokeColor.A;
// The pointer constructor reads gitnyh back with the same unsigned comparison against
// orrbkn.jcomog(1).
self.gitnyh = ((uint)(IsStroked ? 1 : 0)) > (uint)orrbkn.jcomog(1) ? 1 : 0;
self.gitnxj = ObjNum;
self.gitnxi = PageIndex;
self.gitnxo = Scale.X;
self.gitnxp = Scale.Y;
self.gitnxq = Translate.X;
self.gitnxr = Translate.Y;
// Only the four edges are stored. The pointer constructor rebuilds width and height as differences
// of them.
self.gitnxk = BoundingBox.Left;
self.gitnxl = BoundingBox.Right;
self.gitnxm = BoundingBox.Top;
self.gitnxn = BoundingBox.Bottom;
// The count is stored so that the native side and the pointer constructor know how many
// orrbfp-sized entries gitnyj holds.
self.gitnyi = Points.Count;
self.gitnxs = Matrix.A;
self.gitnxt = Matrix.B;
self.gitnxu = Matrix.C;
self.gitnxv = Matrix.D;
self.gitnxw = Matrix.E;
self.gitnxx = Matrix.F;
            if (Points.Count > orrbkn.jcomog(1)) {
                int pointSize = Marshal.SizeOf<orrbfp>();
                // One block holds all segments back to back. With 3 segments of size s it is 3*s
                // bytes, and segment i starts at offset i*s.
                self.gitnyj = Marshal.AllocHGlobal(pointSize * Points.Count);
                // Snapshot taken as an array so segments can be read by index, since
                // IReadOnlyCollection has no indexer.
                var pointsArray = Points.ToArray();
                for (int i = orrbkn.jcomog(1); i < Points.Count; i += orrbkn.jcomog(2)) {
                    var pointPointer = new IntPtr(self.gitnyj.ToInt64() + i * pointSize);
                    // Each segment is wrapped in orrbfr, and its GetPointer is given the slot
                    // address. The value it returns is not kept.
                    var newPoint = new orrbfr(pointsArray[i]);
                    newPoint.GetPointer(pointPointer);
                }
            }
            else {
                // With no buffer a zero pointer is stored, and DeletePointer skips it.
                self.gitnyj = IntPtr.Zero;
            }

            // gitnyk is the flag both DeletePointer and the pointer constructor test against zero.
            // DeletePointer frees the inner buffers only while it is nonzero, and FreeStruct runs
            // only when it is zero.
            self.gitnyk = orrbkn.jcomog(2);
self.gitnyl = yvenuy;
self.gitnym = yvenuz;
self.gitnyn = (int)yvenva;
self.gitnyo = (int)yvenvb;
self.gitnyr = yvenvd;
            // A null dash list falls back to the orrbkn.jcomog(1) count.
            self.gitnyp = yvenvc?.Count ?? orrbkn.jcomog(1);
            if (self.gitnyp > orrbkn.jcomog(1)) {
                // The dashes are copied into a managed array first, because Marshal.Copy needs an
                // array as its source.
                float[] dashes = new float[self.gitnyp];
                int index = orrbkn.jcomog(1);
                foreach (float dash in yvenvc) {
                    dashes[index] = dash;
                    index += orrbkn.jcomog(2);
                }

                // The block is orrbkn.jcomog(4) bytes per entry times the count. Marshal.Copy then
                // writes gitnyp floats taken from the array, starting at offset orrbkn.jcomog(1).
                self.gitnyq = Marshal.AllocHGlobal(orrbkn.jcomog(4) * self.gitnyp);
                Marshal.Copy(dashes, orrbkn.jcomog(1), self.gitnyq, self.gitnyp);
            }
            else {
                self.gitnyq = IntPtr.Zero;
            }

            // Kept so that DeletePointer can later free gitnyj and gitnyq. The copy written to
            // native memory holds the same pointer values.
            this.nativeStruct = self;
            // Ownership is recorded before allocating: a block passed in by the caller is never
            // freed by DeletePointer.
            this.pointerIsExternal = structPointer != null;
            // With no caller block, a new one sized for orrbfq is allocated. This object owns it
            // until DeletePointer or Dispose.
            structPointer ??= Marshal.AllocHGlobal(Marshal.SizeOf<orrbfq>(self));
            this.allocatedPointer = structPointer.Value;
            // The third argument tells StructureToPtr whether to release any old contents at the
            // target before writing.
            Marshal.StructureToPtr(self, structPointer.Value, orrbkn.jcomog(1) != 0);
            return structPointer.Value;
        }

        /// <summary>
        /// Copies identity, colours, segments, geometry, transform, stroke flag, fill mode, anchor
        /// style and z-order. Stroke width, join, cap, dashes, miter limit, render mode, anchor
        /// origin, z-position and yvenux keep their field defaults. Points is shared by reference
        /// with the source, not copied.
        /// </summary>
        internal orrbfs(IDocumentPathObject source) {
            DocumentId = source.DocumentId;
ObjNum = source.ObjNum;
PageIndex = source.PageIndex;
FillColor = source.FillColor;
StrokeColor = source.StrokeColor;
Points = source.Points;
Scale = source.Scale;
Rotation = source.Rotation;
Translate = source.Translate;
BoundingBox = source.BoundingBox;
Matrix = source.Matrix;
IsStroked = source.IsStroked;
FillMode = source.FillMode;
AnchorStyle = source.AnchorStyle;
ZOrder = source.ZOrder;
        }

        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        internal orrbfs() {
        }

        /// <summary>
        ///     Reads a path from a pointer to its native structure.
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="structPointer"></param>
        public orrbfs(IDocumentId documentId, nint structPointer) {
            // The struct is read by value, but segment and dash data are read through the pointers
            // it holds, so those buffers must stay valid until this constructor returns.
            var self = Marshal.PtrToStructure<orrbfq>(structPointer);
            // Anchor style, z-order and rotation come from orrbkn constants, not from native data.
            AnchorStyle = (LayoutAnchorStyles)orrbkn.jcomog(0);
            ZOrder = (RelativeZOrder)orrbkn.jcomog(2);
PageIndex = self.gitnxi;
// FromArgb takes alpha first, so gitnyb (written from FillColor.A) leads, then red, green and
// blue. A channel outside 0..255 makes FromArgb throw.
FillColor = Color.FromArgb((int)self.gitnyb, (int)self.gitnxy, (int)self.gitnxz, (int)self.gitnya);
StrokeColor = Color.FromArgb((int)self.gitnyg, (int)self.gitnyd, (int)self.gitnye, (int)self.gitnyf);
ObjNum = self.gitnxj;
DocumentId = documentId;
Scale = new PointF((float)self.gitnxo, (float)self.gitnxp);
Translate = new PointF((float)self.gitnxq, (float)self.gitnxr);
Rotation = orrbkn.jcomoj(8);
// The native box stores edges, with top above bottom in PDF space where zero is bottom-left.
// Height is bottom minus top, so top 700 and bottom 650 give a height of -50 and Bottom reads 650.
BoundingBox = new RectangleF((float)self.gitnxk, (float)self.gitnxm, (float)self.gitnxl - (float)self.gitnxk, (float)self.gitnxn - (float)self.gitnxm);
FillMode = (PathFillModes)self.gitnyc;
IsStroked = (uint)self.gitnyh > (uint)orrbkn.jcomog(1);
Matrix = new MatrixStruct { A = self.gitnxs, B = self.gitnxt, C = self.gitnxu, D = self.gitnxv, E = self.gitnxw, F = self.gitnxx };
            // Segments are rebuilt only when the count passes this check. Otherwise Points keeps
            // its empty default list.
            if (self.gitnyi > orrbkn.jcomog(1)) {
                int pointSize = Marshal.SizeOf<orrbfp>();
                List<IPdfPathSegment> pointList = new List<IPdfPathSegment>();
                for (int i = orrbkn.jcomog(1); i < self.gitnyi; i += orrbkn.jcomog(2)) {
                    // Uses the same layout as GetPointer: slot i sits at gitnyj plus i times the
                    // orrbfp size.
                    var pointPointer = new IntPtr(self.gitnyj.ToInt64() + i * pointSize);
                    // Each segment is built by orrbfr from its slot, with the same document id.
                    var point = new orrbfr(documentId, pointPointer);
                    pointList.Add(point);
                }

                Points = pointList;
            }

            yvenuy = self.gitnyl;
yvenuz = self.gitnym;
yvenva = (orrbex)self.gitnyn;
yvenvb = (orrbey)self.gitnyo;
yvenvd = self.gitnyr;
            // Both a count above the threshold and a nonzero pointer are needed, so a count with a
            // zero pointer leaves yvenvc empty instead of reading address zero.
            if (self.gitnyp > orrbkn.jcomog(1) && self.gitnyq != IntPtr.Zero) {
                float[] dashes = new float[self.gitnyp];
                Marshal.Copy(self.gitnyq, dashes, orrbkn.jcomog(1), self.gitnyp);
                yvenvc = dashes;
            }

            // Only a struct whose gitnyk flag is zero is released here, through
            // PdfiumInterop.FreeStruct. Any other struct stays with whoever allocated it.
            if (self.gitnyk == 0) {
                PdfiumInterop.FreeStruct(out structPointer, orrbkn.jcomog(4));
            }
        }

        /// <summary>
        ///     Dispose of unmanaged data.
        /// </summary>
        public void Dispose() {
            // Releases only unmanaged blocks. Managed properties stay readable, and a later
            // GetPointer allocates again.
            DeletePointer();
        }

        /// <summary>
        ///     Dispose of the unmanaged data allocated in GetPointer.
        /// </summary>
        public void DeletePointer() {
            // Frees only a block this object allocated itself: not caller-owned memory, and not
            // one lacking the managed-allocation flag. The point and dash buffers inside the
            // struct are freed whenever this object allocated them.
            if (allocatedPointer != IntPtr.Zero && nativeStruct.gitnyk != 0 && !pointerIsExternal) {
                Marshal.FreeHGlobal(allocatedPointer);
            }

            // Inner buffers are freed on the gitnyk flag alone, even when the struct block itself
            // was supplied by the caller.
            if (nativeStruct.gitnyk != 0) {
                if (nativeStruct.gitnyj != IntPtr.Zero) {
                    Marshal.FreeHGlobal(nativeStruct.gitnyj);
                }
                if (nativeStruct.gitnyq != IntPtr.Zero) {
                    Marshal.FreeHGlobal(nativeStruct.gitnyq);
                }
                // Zeroing the stored pointers makes a second call skip them instead of freeing
                // them twice.
                nativeStruct.gitnyj = IntPtr.Zero;
                nativeStruct.gitnyq = IntPtr.Zero;
            }

            // After this, a repeated DeletePointer or Dispose finds nothing to free: the address
            // is zero and the inner pointers were cleared.
            allocatedPointer = IntPtr.Zero;
            pointerIsExternal = orrbkn.jcomog(1) != 0;
        }

        /// <summary>
        ///     Placeholder implementation for GetHashCode.
        /// </summary>
        public override int GetHashCode() {
            // Returns the same constant for every instance whatever its properties, so the hash
            // does not change when the path is mutated.
            int hashCode = orrbkn.jcomog(2);
            return hashCode;
        }
    }
}

/*
 * Moves image objects between managed code and Pdfium through a sequential struct. The pointer
 * constructor reads a NativeImageObject, builds the bounding box, matrix and flag, and decodes any
 * image bytes into an AnyBitmap. It then frees the native struct when its IsManaged field is zero.
 * GetPointer does the reverse: it encodes the image as JPEG into unmanaged memory and writes the
 * struct into a caller-supplied block or into a new one. Each GetPointer call and each implicit
 * conversion to IntPtr first runs DeletePointer, so only the most recently returned pointer stays
 * valid. Dispose releases that last allocation.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sequential layout means field order and types must match the native side; reordering fields
    /// breaks marshaling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct NativeImageObject
    {
        internal uint PageIndex, ObjNum;
        internal int ImageLength;
        internal IntPtr ImageData;
        internal double Left, Right, Top, Bottom, ScaleX, ScaleY, TranslateX, TranslateY, MatrixA, MatrixB, MatrixC, MatrixD, MatrixE, MatrixF;
        internal int Width, Height, PixelFormat, Components, ImageKind, StateFlag, IsManaged;
        /// <summary>
        /// A parameterless struct constructor only runs on new NativeImageObject(); default, as
        /// used in GetPointer, skips it and leaves every field zero.
        /// </summary>
        public NativeImageObject()
        {
            Width = dobuln.cqlxap(1);
            Height = dobuln.cqlxap(1);
            PixelFormat = dobuln.cqlxap(1);
            Components = dobuln.cqlxap(1);
            ImageKind = dobuln.cqlxap(1);
            PageIndex = (uint)dobuln.cqlxap(1);
            ObjNum = (uint)dobuln.cqlxap(1);
            ImageLength = dobuln.cqlxap(1);
            ImageData = IntPtr.Zero;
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
            IsManaged = dobuln.cqlxap(0);
            StateFlag = dobuln.cqlxap(1);
        }
    }

    internal class ImageObject : dobugz, dobuhf, IronSoftware.hpf, IronSoftware.hpe, IronSoftware.hvt, IronSoftware.hpx, IronSoftware.hpq, IronSoftware.Pdfium.IMarshalableStruct
    {
        /// <summary>
        /// Set when the caller supplied the target block; DeletePointer then frees only the image
        /// buffer, not the struct memory.
        /// </summary>
        private bool isExternalPointer;
        /// <summary>
        /// Copy of the last struct written, kept so DeletePointer can read its IsManaged flag and
        /// image buffer pointer.
        /// </summary>
        private NativeImageObject nativeObject;
        private IntPtr nativePointer = IntPtr.Zero;
        private dobujd document;
        private bool stateFlag;
        private IronSoftware.hpb documentId;
        private uint objNum;
        private uint pageIndex;
        private IronSoftware.hvs image;
        private RectangleF boundingBox = RectangleF.Empty;
        private PointF scale = PointF.Empty;
        private PointF translate = PointF.Empty;
        private IronSoftware.hpy matrix = new IronSoftware.hpy();
        /// <summary>
        /// Each conversion allocates a new block and releases the previous one.
        /// </summary>
        public static implicit operator IntPtr(ImageObject settings) => settings.GetPointer();
        public dobujd yimwdz { get => document; set => document = value; }
        public bool wvwlxt { get => stateFlag; private set => stateFlag = value; }
        public IronSoftware.hpb DocumentId { get => documentId; set => documentId = value; }
        public uint ObjNum { get => objNum; set => objNum = value; }
        public uint PageIndex { get => pageIndex; set => pageIndex = value; }
        public PointF Scale { get => scale; set => scale = value; }
        public PointF Translate { get => translate; set => translate = value; }
        public IronSoftware.hvs Image { get => image; set => image = value; }
        public RectangleF BoundingBox { get => boundingBox; set => boundingBox = value; }
        public IronSoftware.hpy Matrix { get => matrix; set => matrix = value; }
        internal ImageObject(dobugz source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            PageIndex = source.PageIndex;
            Scale = source.Scale;
            Translate = source.Translate;
            BoundingBox = source.BoundingBox;
            Matrix = source.Matrix;
            Image = source.Image;
            wvwlxt = source.wvwlxt;
        }
        internal ImageObject() { }

        public ImageObject(IronSoftware.hpb documentId, IntPtr objectPointer)
        {
            // The pointer must refer to memory laid out as NativeImageObject.
            NativeImageObject native = Marshal.PtrToStructure<NativeImageObject>(objectPointer);
            PageIndex = native.PageIndex;
            ObjNum = native.ObjNum;
            DocumentId = documentId;
            Scale = new PointF((float)native.ScaleX, (float)native.ScaleY);
            Translate = new PointF((float)native.TranslateX, (float)native.TranslateY);
            // X and Y come from Left and Top, and width is Right minus Left, so Left 10 and Right
            // 110 give width 100. Height is Top minus Bottom multiplied by the cqlxar(16) factor.
            BoundingBox = new RectangleF((float)native.Left, (float)native.Top,
                (float)native.Right - (float)native.Left, dobuln.cqlxar(16) * ((float)native.Top - (float)native.Bottom));
            var nativeMatrix = new IronSoftware.hpy();
            nativeMatrix.A = native.MatrixA;
            nativeMatrix.B = native.MatrixB;
            nativeMatrix.C = native.MatrixC;
            nativeMatrix.D = native.MatrixD;
            nativeMatrix.E = native.MatrixE;
            nativeMatrix.F = native.MatrixF;
            Matrix = nativeMatrix;
            // Any non-zero native flag reads as true.
            wvwlxt = native.StateFlag != 0;
            // A zero or negative length leaves Image unset, and a later GetPointer then throws.
            if (native.ImageLength > 0)
            {
                byte[] imageBytes = new byte[native.ImageLength];
                Marshal.Copy(native.ImageData, imageBytes, 0, native.ImageLength);
                Image = IronSoftware.Drawing.AnyBitmap.FromBytes(imageBytes);
            }
            // The out argument lets the free call reassign objectPointer, which must not be used
            // after this.
            if (native.IsManaged == 0) IronSoftware.Pdfium.PdfiumInterop.FreeStruct(out objectPointer, dobuln.cqlxap(47));
        }

        public void Dispose() => DeletePointer();
        public void DeletePointer()
        {
            // Freeing happens only when the stored struct was marked managed. The image buffer is
            // always ours, but the struct block is freed only if this object allocated it.
            if (nativePointer != IntPtr.Zero && nativeObject.IsManaged != 0)
            {
                if (nativeObject.ImageData != IntPtr.Zero) Marshal.FreeHGlobal(nativeObject.ImageData);
                if (!isExternalPointer) Marshal.FreeHGlobal(nativePointer);
            }
            // Fields are cleared even when nothing was freed, so a repeated call frees nothing
            // twice.
            nativePointer = IntPtr.Zero;
            nativeObject.ImageData = IntPtr.Zero;
            isExternalPointer = dobuln.cqlxap(1) != 0;
        }
        public override int GetHashCode() => dobuln.cqlxap(0);
        public IntPtr GetPointer(IntPtr? target = null)
        {
            // Throws before the previous allocation is released, so a failed call leaves the old
            // pointer intact.
            if (Image == null)
                throw new dobtvt(dobulm.cqlxam(59033));

            DeletePointer();
            // Starts from default, so fields not set below remain zero.
            NativeImageObject native = default;
            native.ObjNum = ObjNum;
            native.PageIndex = PageIndex;
            native.ScaleX = Scale.X;
            native.ScaleY = Scale.Y;
            native.TranslateX = Translate.X;
            native.TranslateY = Translate.Y;
            // RectangleF computes Right as X plus Width and Bottom as Y plus Height, so these come
            // from the stored rectangle rather than from values read earlier.
            native.Left = BoundingBox.Left;
            native.Right = BoundingBox.Right;
            native.Top = BoundingBox.Top;
            native.Bottom = BoundingBox.Bottom;
            native.MatrixA = Matrix.A;
            native.MatrixB = Matrix.B;
            native.MatrixC = Matrix.C;
            native.MatrixD = Matrix.D;
            native.MatrixE = Matrix.E;
            native.MatrixF = Matrix.F;
            if (Image != null)
            {
                // The image is re-encoded as JPEG on every call, and the buffer from AllocHGlobal
                // is released by DeletePointer.
                var imageBytes = Image.ExportBytesAsJpg();
                native.ImageLength = imageBytes.Length;
                native.ImageData = Marshal.AllocHGlobal(imageBytes.Length);
                Marshal.Copy(imageBytes, 0, native.ImageData, imageBytes.Length);
                native.Components = dobuln.cqlxap(4);
                native.PixelFormat = dobuln.cqlxap(21);
                native.ImageKind = dobuln.cqlxap(0);
                native.Width = Image.Width;
                native.Height = Image.Height;
            }
            else
            {
                native.ImageLength = dobuln.cqlxap(1);
                native.ImageData = IntPtr.Zero;
                native.Components = dobuln.cqlxap(1);
                native.PixelFormat = dobuln.cqlxap(1);
                native.ImageKind = -1;
                native.Width = dobuln.cqlxap(1);
                native.Height = dobuln.cqlxap(1);
            }
            native.StateFlag = wvwlxt == true ? 1 : 0;
            native.IsManaged = dobuln.cqlxap(0);
            nativeObject = native;
            // A supplied target must be at least SizeOf(NativeImageObject) bytes. Otherwise a new
            // HGlobal block is allocated and held until DeletePointer or Dispose.
            isExternalPointer = target != null;
            if (target == null) target = Marshal.AllocHGlobal(Marshal.SizeOf(native));
            nativePointer = target.Value;
            // The third argument tells the marshaler whether to release structure data already in
            // the target before writing.
            Marshal.StructureToPtr(native, target.Value, dobuln.cqlxap(1) == 1);
            return target.Value;
        }
    }
}

using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Logger;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Bridges an image object between managed properties and a native orrbfl record for PDFium. At
    /// most one native block is tracked at a time, and each GetPointer call releases the previous
    /// one first.
    /// </summary>
    internal class orrbfm : orrbes, orrbfc
    {
        /// <summary>Whether the unmanaged memory was supplied by the caller and is not freed here</summary>
        private bool isExternalPointer;

        /// <summary>Unmanaged struct of the image object</summary>
        private orrbfl nativeStruct = default(orrbfl);

        /// <summary>Internal settings object</summary>
        private orrbhd settingsObject;

        /// <summary>Whether the object has changed</summary>
        private bool hasChanged;

        /// <summary>Id of the containing PDF document</summary>
        private IDocumentId documentId;

        /// <summary>Object number of the current object</summary>
        private uint objNum;

        /// <summary>Zero-based page index of the containing page</summary>
        private uint pageIndex;

        /// <summary>Image object</summary>
        private IAnyImage image;

        /// <summary> Rotation applied to the object matrix</summary>
        private double rotation;

        /// <summary>Z-position of the object</summary>
        private long zPosition;

        /// <summary>X of the second point</summary>
        private double secondPointX;

        /// <summary>Y of the second point</summary>
        private double secondPointY;

        /// <summary>Additional value of the object</summary>
        private double extraValue;

       
        /// <summary>
        /// The implicit conversion builds a new native block on every use. Each converted value
        /// must be released through DeletePointer or Dispose, or the next GetPointer call.
        /// </summary>
        public static implicit operator IntPtr(orrbfm settings) 
            => settings.GetPointer();

        /// <summary>Internal settings object</summary>
        public orrbhd yvenux {
            get => settingsObject;

            set => settingsObject = value;
        }

        /// <summary>Whether the object has changed</summary>
        public bool vqsrwt {
            get => hasChanged;

            private set => hasChanged = value;
        }

        /// <summary>Id of the containing PDF document</summary>
        public IDocumentId DocumentId {
            get => documentId; 

            set => documentId = value;
        }

        /// <summary>Object number of the current object</summary>
        public uint ObjNum {
            get => objNum; 

            set => objNum = value;
        }

        /// <summary>Zero-based page index of the containing page</summary>
        public uint PageIndex {
            get => pageIndex; 

            set => pageIndex = value;
        }

        /// <summary>Image object</summary>
        public IAnyImage Image {
            get => image; 

            set => image = value;
        }

        /// <summary>Bounding box of the object</summary>
        public RectangleF BoundingBox {
            get => boundingBox; 

            set => boundingBox = value;
        }

        /// <summary>Scale applied to the object matrix</summary>
        public PointF Scale {
            get => scale; 

            set => scale = value;
        }

        /// <summary>Translation applied to the object matrix in the order of X,Y</summary>
        public PointF Translate {
            get => translate; 

            set => translate = value;
        }

        /// <summary> Rotation applied to the object matrix</summary>
        public double Rotation {
            get => rotation; 

            set => rotation = value;
        }

        /// <summary>Transformation matrix</summary>
        public MatrixStruct Matrix {
            get => matrix; 

            set => matrix = value;
        }

        /// <summary>Relation to the z-position relative to other PDF images</summary>
        public RelativeZOrder ZOrder {
            get => zOrder; 

            set => zOrder = value;
        }

        /// <summary>Z-position of the object</summary>
        public long ZPosition {
            get => zPosition; 

            set => zPosition = value;
        }

        /// <summary>X of the first point</summary>
        public double fvkrni {
            get => firstPointX; 

            set => firstPointX = value;
        }

        /// <summary>Y of the first point</summary>
        public double fvkrnj {
            get => firstPointY; 

            set => firstPointY = value;
        }

        /// <summary>X of the second point</summary>
        public double fvkrnk {
            get => secondPointX; 

            set => secondPointX = value;
        }

        /// <summary>Y of the second point</summary>
        public double fvkrnl {
            get => secondPointY; 

            set => secondPointY = value;
        }

        /// <summary>Additional value of the object</summary>
        public double fvkrnm {
            get => extraValue; 

            set => extraValue = value;
        }

        
        /// <summary>Unmanaged pointer to the struct instance</summary>
        private IntPtr unmanagedPointer = IntPtr.Zero;

        /// <summary>Bounding box of the object</summary>
        private RectangleF boundingBox = RectangleF.Empty;

        /// <summary>Scale applied to the object matrix</summary>
        private PointF scale = PointF.Empty;

        /// <summary>Translation applied to the object matrix in the order of X,Y</summary>
        private PointF translate = PointF.Empty;

        /// <summary>Transformation matrix</summary>
        private MatrixStruct matrix = new MatrixStruct();

        /// <summary>Relation to the z-position relative to other PDF images</summary>
        private RelativeZOrder zOrder = (RelativeZOrder)orrbkn.jcomog(2);

        /// <summary>X of the first point</summary>
        private double firstPointX = orrbkn.jcomoj(0);

        /// <summary>Y of the first point</summary>
        private double firstPointY = orrbkn.jcomoj(0);

        /// <summary>Copy constructor</summary>
        /// <param name="source">object to copy</param>
        internal orrbfm(orrbes source) {
            // The casts assume the source implements all of these interfaces. A source missing one
            // throws InvalidCastException before any later property is copied.
            DocumentId = ((IPdfDocumentObject)source).DocumentId;
            ObjNum = ((IPdfDocumentObject)source).ObjNum;
            PageIndex = ((IPdfDocumentObject)source).PageIndex;
            Scale      = ((ITransformable)source).Scale;
            Translate  = ((ITransformable)source).Translate;
            Rotation           = ((ITransformable)source).Rotation;
            BoundingBox = ((IBounded)source).BoundingBox;
            Matrix      = ((ITransformable)source).Matrix;
            Image       = ((IDocumentImageObject)source).Image;
            vqsrwt   = source.vqsrwt;
            // The point and extra values are copied only when the source is an orrbep. Otherwise
            // they keep their field initializer defaults.
            orrbep other = source as orrbep;
            if (other != null)
            {
                fvkrni 
                    = other.wrpiyc.X;
                fvkrnj = other.wrpiyc.Y;
                fvkrnk = other.wrpiyd.X;
                fvkrnl = other.wrpiyd.Y;
                fvkrnm 
                    = other.wrpiye;
            }
        }

        /// <summary>Empty constructor</summary>
        internal orrbfm() {
        }

        /// <summary>Constructor from an unmanaged struct</summary>
        /// <param name="documentId">Documents Id</param>
        /// <param name="pointer">Pointer of the unmanaged struct</param>
        public orrbfm(IDocumentId documentId, IntPtr pointer) {
            // These repeat the field initializers so every field has a known value before the
            // native record is read.
            unmanagedPointer   = IntPtr.Zero;
            boundingBox   = RectangleF.Empty;
            scale = PointF.Empty;
            translate    = PointF.Empty;
            matrix   = new MatrixStruct();
            zOrder   = (RelativeZOrder)orrbkn.jcomog(2);
            firstPointX = orrbkn.jcomoj(0);
            firstPointY = orrbkn.jcomoj(0);
            // The pointer must reference a complete orrbfl record. PtrToStructure copies it by
            // value, so later native changes are not seen here.
            orrbfl data
                = Marshal.PtrToStructure<orrbfl>(pointer);
            PageIndex   = data.wsqxmz;
            ObjNum      = data.wsqxna;
            DocumentId  = documentId;
            Scale       = new PointF((float)data.wsqxnh,
                                     (float)data.wsqxni);
            Translate   = new PointF((float)data.wsqxnj,
                                     (float)data.wsqxnk);
            Rotation   = data.wsqxnl;
            fvkrni = data.wsqxnz;
            fvkrnj = data.wsqxoa;
            fvkrnk = data.wsqxob;
            fvkrnl = data.wsqxoc;
            fvkrnm = data.wsqxod;
            // The width is Right minus Left, taken from wsqxne minus wsqxnd. For example, 10 and
            // 110 give a width of 100.
            BoundingBox
                        = new RectangleF((float)data.wsqxnd, (float)data.wsqxnf,
                                         (float)data.wsqxne - (float)data.wsqxnd,
                                         orrbkn.jcomoi(17)
                                         * ((float)data.wsqxnf - (float)data.wsqxng));
            Matrix      = new MatrixStruct() {
                              A = data.wsqxnm, B = data.wsqxnn, C = data.wsqxno,
                              D = data.wsqxnp, E = data.wsqxnq, F = data.wsqxnr
                          };
            // Unsigned comparison, so any value other than the threshold counts as changed,
            // including values that would be negative as int.
            vqsrwt
                = (uint)data.wsqxnx
                  > (uint)orrbkn.jcomog(1);
            // Image bytes are copied only when the length is above the threshold. A zero or
            // negative length leaves Image unset.
            if(data.wsqxnb
               > orrbkn.jcomog(1))
            {
                byte[] bytes
                    = new byte[data.wsqxnb];
                // The copy reads exactly wsqxnb bytes from wsqxnc, so the native buffer must hold
                // at least that many.
                Marshal.Copy(data.wsqxnc, bytes, orrbkn.jcomog(1),
                                  data.wsqxnb);
                Image = IronSoftware.Drawing.AnyBitmap.FromBytes(bytes);
            }
            // When wsqxny is zero, the record is treated as engine-owned and freed once read. The
            // pointer is not valid after this constructor.
            if(data.wsqxny == 0)
                PdfiumInterop.FreeStruct(out pointer,
                                         orrbkn.jcomog(5));
        }

        
        /// <summary>Destructor</summary>
        public void Dispose() 
            => DeletePointer();

        /// <summary>Deletes the unmanaged pointer</summary>
        public void DeletePointer() {
            if(unmanagedPointer != IntPtr.Zero
               && nativeStruct.wsqxny != 0) {
                // The image buffer was allocated here with AllocHGlobal, so it is released here
                // even when the record block itself belongs to the caller.
                if(nativeStruct.wsqxnc != IntPtr.Zero)
                    Marshal.FreeHGlobal(nativeStruct.wsqxnc);
                // A caller-supplied block is left for the caller to free.
                if(!isExternalPointer) Marshal.FreeHGlobal(unmanagedPointer);
            }
            unmanagedPointer   = IntPtr.Zero;
            // The buffer field is cleared so a stale address is not freed by a later call.
            nativeStruct.wsqxnc = IntPtr.Zero;
            isExternalPointer = orrbkn.jcomog(1) != 0;
        }

        /// <summary> Serves as the default hash function. </summary>
        /// <returns> An int hash code. </returns>
        public override int GetHashCode() {
            int hash = orrbkn.jcomog(2);
            return hash;
        }

        /// <summary>Gets the unmanaged pointer to the struct object</summary>
        /// <returns>pointer of the image object</returns>
        public IntPtr GetPointer(
            IntPtr? pointer = null) {
            // An image is required, because the native record always carries encoded image bytes.
            if(Image == null)
                throw new orrasu(
                              orrbkm.jcomod(6960));
            // Releasing the earlier block first keeps only one tracked block per object.
            DeletePointer();
            orrbfl data
                = new orrbfl();
            data.wsqxna    = ObjNum;
            data.wsqxmz = PageIndex;
            data.wsqxnh         = Scale.X;
            data.wsqxni         = Scale.Y;
            data.wsqxnj         = Translate.X;
            data.wsqxnk         = Translate.Y;
            data.wsqxnl          = Rotation;
            // Corners are stored as edges, so the reading constructor rebuilds width as Right
            // minus Left.
            data.wsqxnd         = BoundingBox.Left;
            data.wsqxne        = BoundingBox.Right;
            data.wsqxnf          = BoundingBox.Top;
            data.wsqxng       = BoundingBox.Bottom;

            data.wsqxnm        = Matrix.A;
            data.wsqxnn        = Matrix.B;
            data.wsqxno        = Matrix.C;
            data.wsqxnp        = Matrix.D;
            data.wsqxnq        = Matrix.E;
            data.wsqxnr        = Matrix.F;
            data.wsqxnz   = fvkrni;
            data.wsqxoa   = fvkrnj;
            data.wsqxob   = fvkrnk;
            data.wsqxoc   = fvkrnl;
            data.wsqxod   = fvkrnm;
            if(Image != null) {
                // The image is sent JPEG-encoded, and wsqxnb holds the encoded byte count rather
                // than a pixel count.
                byte[] bytes
                    = Image.ExportBytesAsJpg();
                data.wsqxnb      = bytes.Length;
                // This buffer is owned by this object and is freed in DeletePointer.
                data.wsqxnc = Marshal
                      .AllocHGlobal(
                          bytes.Length);
                Marshal.Copy(bytes,
                                     orrbkn.jcomog(1),
                                     data.wsqxnc,
                                     bytes.Length);
                data.wsqxnv     = orrbkn.jcomog(3);
                data.wsqxnu = orrbkn
                                   .jcomog(22);
                data.wsqxnw
                    = orrbkn.jcomog(2);
                // The stored size is the image's pixel size, separate from the byte length of the
                // JPEG data.
                data.wsqxns        = Image.Width;
                data.wsqxnt      = Image.Height;
            } else {
                data.wsqxnb    = orrbkn.jcomog(1);
                data.wsqxnc = IntPtr.Zero;
                data.wsqxnv   = orrbkn.jcomog(1);
                data.wsqxnu = orrbkn.jcomog(1);
                data.wsqxnw  = -1;
                data.wsqxns    = orrbkn.jcomog(1);
                data.wsqxnt  = orrbkn.jcomog(1);
            }

            data.wsqxnx
                = (uint)(vqsrwt ? 1 : 0)
                  > (uint)orrbkn.jcomog(1)
                      ? 1
                      : 0;
            // wsqxny marks this record as allocated here. DeletePointer checks it before freeing,
            // and the reading constructor frees only records where it is zero.
            data.wsqxny = orrbkn.jcomog(2);
            nativeStruct = data;
            // The ownership flag is set before allocation so DeletePointer knows whether the block
            // may be freed.
            isExternalPointer
                = pointer == null
                      ? false
                      : true;
            if(pointer == null)
                pointer
                    = Marshal.AllocHGlobal(
                          Marshal.SizeOf(data));
            unmanagedPointer = (nint) pointer;
            // fDeleteOld is false because the target memory is new or caller-provided and holds no
            // earlier structure to destroy.
            Marshal.StructureToPtr(data,
                                           (nint) pointer,
                                           false);
            return (nint) pointer;
        }
    }
}

/*
 * Keeps a text object's state in managed properties and converts it to and from the native orrbft
 * struct. There are three constructors: one copies another IDocumentTextObject, one reads an
 * orrbft from a pointer, and one leaves the defaults. GetPointer writes the current properties
 * into a new orrbft in unmanaged memory, which is either allocated here or supplied by the caller.
 * The fields pointer, nativeStruct, pointerProvidedByCaller and nativeFont record what that call
 * allocated. The next GetPointer, DeletePointer or Dispose releases it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class orrbfu : orrbgb, orrbfc, IDocumentTextObject, IBoundedPdfDocumentObject, IColored
    {
        /// <summary>
        /// Each conversion calls GetPointer with no target, so it marshals again into a newly
        /// allocated buffer. When the guard in GetPointer holds, the buffer from the previous
        /// conversion is freed.
        /// </summary>
        public static implicit operator nint(orrbfu settings)
        {
            return settings.GetPointer();
        }
        /// <summary>
        /// Set by GetPointer when the caller supplied the target buffer. In that case the struct
        /// memory itself is left to the caller and only the string buffer is freed here.
        /// </summary>
        private bool pointerProvidedByCaller;
        /// <summary>
        /// Copy of the struct last written by GetPointer. Its lujywh field gates freeing, and its
        /// lujyvd field holds the contents string buffer that must be freed.
        /// </summary>
        private orrbft nativeStruct;
        /// <summary>
        /// Font wrapper created lazily by GetPointer and reused on later calls. DeletePointer
        /// releases it and sets it to null.
        /// </summary>
        private orrbhn nativeFont;
        private bool disposed;
        private orrbhd linkedObject;
        public orrbhd yvenux
        {
            get
            {
                return linkedObject;
            }
            set
            {
                linkedObject = value;
            }
        }
        private IDocumentId documentId;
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
        private uint objNum;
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
        private RectangleF boundingBox = RectangleF.Empty;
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
        private PointF scale = PointF.Empty;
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
        private double rotation;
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
        private double? positionX;
        public double? wftcxn
        {
            get
            {
                return positionX;
            }
            set
            {
                positionX = value;
            }
        }
        private double? positionY;
        public double? wftcxo
        {
            get
            {
                return positionY;
            }
            set
            {
                positionY = value;
            }
        }
        /// <summary>
        /// Address returned by the last GetPointer call, whether allocated here or supplied by the
        /// caller. It is IntPtr.Zero when nothing is held.
        /// </summary>
        private nint pointer = IntPtr.Zero;
        private IronSoftware.MatrixStruct matrix = new MatrixStruct();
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
        private Color fillColor = Color.Black;
        public Color FillColor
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
        private Color strokeColor = Color.Black;
        public Color StrokeColor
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
        private float fontSize = orrbkn.jcomoi(18);
        public float FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }
        private bool isBold;
        public bool IsBold
        {
            get
            {
                return isBold;
            }
            set
            {
                isBold = value;
            }
        }
        private bool isItalic;
        public bool IsItalic
        {
            get
            {
                return isItalic;
            }
            set
            {
                isItalic = value;
            }
        }
        private IDocumentFontObject font = new orrbfw();
        public IDocumentFontObject Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        /// <summary>
        /// Starts as the raw value -1 and is passed unchanged to the struct as an int.
        /// </summary>
        private TextRenderModes renderMode = (TextRenderModes)(-1);
        public TextRenderModes RenderMode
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
        private string contents = "";
        public string Contents
        {
            get
            {
                return contents;
            }
            set
            {
                contents = value;
            }
        }
        private int contentStart;
        public int ContentStart
        {
            get
            {
                return contentStart;
            }
            set
            {
                contentStart = value;
            }
        }
        private RelativeZOrder zOrder = (RelativeZOrder)orrbkn.jcomog(2);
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
        /// <summary>
        /// Starts at -1 and is written to the struct's lujywi field by GetPointer.
        /// </summary>
        private int nativeIndex = -1;
        public int yvenuy
        {
            get
            {
                return nativeIndex;
            }
            set
            {
                nativeIndex = value;
            }
        }
        /// <summary>
        /// Copies the source's shared properties. ZOrder, ZPosition, IsBold, IsItalic, yvenux and
        /// yvenuy are not read from the source and keep their defaults.
        /// </summary>
        internal orrbfu(IDocumentTextObject source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            ContentStart = source.ContentStart;
            Contents = source.Contents;
            FillColor = source.FillColor;
            StrokeColor = source.StrokeColor;
            RenderMode = source.RenderMode;
            FontSize = source.FontSize;
            Font = source.Font;
            PageIndex = source.PageIndex;
            Scale = source.Scale;
            Translate = source.Translate;
            Rotation = source.Rotation;
            BoundingBox = source.BoundingBox;
            Matrix = source.Matrix;
            // Explicit positions exist only on orrbgc sources. For other sources both stay null,
            // so GetPointer uses the Matrix branch.
            orrbgc positioned = source as orrbgc;
            if (positioned != null)
            {
                wftcxn = positioned.jymten;
                wftcxo = positioned.jymteo;
            }
        }
        internal orrbfu()
        {
        }
        /// <summary>
        /// Reads an orrbft from structPointer. The position fields of the struct are not read, so
        /// wftcxn and wftcxo stay null.
        /// </summary>
        internal orrbfu(IDocumentId document, nint structPointer)
        {
            orrbft native = Marshal.PtrToStructure<orrbft>(structPointer);
            PageIndex = native.lujyuz;
            ContentStart = native.lujyvb;
            Contents = StringMarshaler.PointerToString(native.lujyvd);
            // Color.FromArgb takes alpha first, so lujyvz and lujywd are the alpha channels,
            // matching how GetPointer writes them back. Components outside 0–255 make FromArgb
            // throw.
            FillColor = Color.FromArgb((int)native.lujyvz, (int)native.lujyvw, (int)native.lujyvx, (int)native.lujyvy);
            StrokeColor = Color.FromArgb((int)native.lujywd, (int)native.lujywa, (int)native.lujywb, (int)native.lujywc);
            FontSize = native.lujywf;
            ObjNum = native.lujyva;
            DocumentId = document;
            Scale = new PointF((float)native.lujyvi, (float)native.lujyvj);
            Translate = new PointF((float)native.lujyvk, (float)native.lujyvl);
            // Rotation is not read from the struct. It is set from orrbkn.jcomoj(8).
            Rotation = orrbkn.jcomoj(8);
            // The width is right minus left: with lujyve = 10 and lujyvf = 50 the width is 40.
            // GetPointer writes Left and Right back to the same fields, so 10 and 50 survive a
            // round trip.
            BoundingBox = new RectangleF((float)native.lujyve, (float)native.lujyvg, (float)native.lujyvf - (float)native.lujyve, orrbkn.jcomoi(17) * ((float)native.lujyvg - (float)native.lujyvh));
            Matrix = new()
            {
                A = native.lujyvq,
                B = native.lujyvr,
                C = native.lujyvs,
                D = native.lujyvt,
                E = native.lujyvu,
                F = native.lujyvv
            };
            // Assigned to Font, not to nativeFont, so Dispose and DeletePointer do not release
            // this wrapper.
            Font = new orrbhn(document, native.lujywg, orrbkn.jcomog(2) != 0);
            yvenuy = native.lujywi;
            // The pointer goes to PdfiumInterop.FreeStruct only when lujywh is zero. Otherwise the
            // struct memory is left to whoever owns it.
            if (native.lujywh == 0)
            {
                PdfiumInterop.FreeStruct(out structPointer, orrbkn.jcomog(3));
            }
        }
        /// <summary>
        /// Destructor to automatically clean up pointer memory
        /// </summary>
        ~orrbfu()
        {
            // Calls Dispose(bool) with a flag from orrbkn.jcomog(1), not with a literal.
            Dispose(orrbkn.jcomog(1) != 0);
        }

        public void Dispose()
        {
            Dispose(orrbkn.jcomog(2) != 0);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose unmanaged resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Releases the font wrapper here only on the disposing path. DeletePointer then
                // runs on both paths and also releases the font if it is still set.
                if (disposing && nativeFont != null)
                {
                    nativeFont.wjpgyi();
                    nativeFont?.Dispose();
                    nativeFont = null;
                }
                DeletePointer();
                disposed = orrbkn.jcomog(2) != 0;
            }
        }

        /// <summary>
        /// Releases the font wrapper, the string buffer and, if allocated here, the struct memory,
        /// then resets the pointer state. A second call finds nativeFont null and pointer zero, so
        /// nothing is freed twice.
        /// </summary>
        public void DeletePointer()
        {
            if (nativeFont != null)
            {
                nativeFont.wjpgyi();
                nativeFont?.Dispose();
                nativeFont = null;
            }
            // Freeing requires both a held pointer and a nonzero lujywh in the struct last written
            // by GetPointer.
            if (pointer != IntPtr.Zero && nativeStruct.lujywh != 0)
            {
                if (nativeStruct.lujyvd != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeStruct.lujyvd);
                    nativeStruct.lujyvd = IntPtr.Zero;
                }
                // The string buffer above is freed even for a caller-supplied buffer. Only the
                // struct memory is skipped in that case.
                if (!pointerProvidedByCaller)
                {
                    Marshal.FreeHGlobal(pointer);
                }
            }
            pointer = IntPtr.Zero;
            pointerProvidedByCaller = orrbkn.jcomog(1) != 0;
        }

        /// <summary>
        /// Returns the same value for every instance, so the hash ignores all state.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = orrbkn.jcomog(2);
            return hash;
        }

        /// <summary>
        /// Frees any earlier allocation, fills a new orrbft from the properties, and writes it to
        /// target or to a fresh AllocHGlobal block. It returns that address and records it in
        /// pointer.
        /// </summary>
        public nint GetPointer(nint? target = null)
        {
            orrbft native = new orrbft();
            // Uses the same guard and freeing steps as DeletePointer. The font wrapper is kept
            // here so later calls can reuse it.
            if (pointer != IntPtr.Zero && nativeStruct.lujywh != 0)
            {
                if (nativeStruct.lujyvd != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeStruct.lujyvd);
                    nativeStruct.lujyvd = IntPtr.Zero;
                }
                if (!pointerProvidedByCaller)
                {
                    Marshal.FreeHGlobal(pointer);
                }
                pointer = IntPtr.Zero;
            }
            // Each color is split into R, G, B and A fields. These are the same fields the pointer
            // constructor passes to Color.FromArgb.
            native.lujyvw = FillColor.R;
            native.lujyvx = FillColor.G;
            native.lujyvy = FillColor.B;
            native.lujyvz = FillColor.A;
            native.lujywa = StrokeColor.R;
            native.lujywb = StrokeColor.G;
            native.lujywc = StrokeColor.B;
            native.lujywd = StrokeColor.A;
            native.lujywe = (int)RenderMode;
            native.lujyva = ObjNum;
            native.lujyuz = PageIndex;
            native.lujyvi = Scale.X;
            native.lujyvj = Scale.Y;
            native.lujyvk = Translate.X;
            native.lujyvl = Translate.Y;
            // Writes the rectangle edges, not its width and height. With X = 10 and Width = 40,
            // lujyve is 10 and lujyvf is 50.
            native.lujyve = BoundingBox.Left;
            native.lujyvf = BoundingBox.Right;
            native.lujyvg = BoundingBox.Top;
            native.lujyvh = BoundingBox.Bottom;
            // When both positions are set, they and Rotation are written, and the six matrix
            // fields get orrbkn constants. Otherwise the position fields get constants and the
            // Matrix values are written.
            if (wftcxn != null && wftcxo != null)
            {
                native.lujyvp = orrbkn.jcomog(2);
                native.lujyvm = wftcxn.Value;
                native.lujyvn = wftcxo.Value;
                native.lujyvo = Rotation;
                native.lujyvq = orrbkn.jcomoj(0);
                native.lujyvr = orrbkn.jcomoj(8);
                native.lujyvs = orrbkn.jcomoj(8);
                native.lujyvt = orrbkn.jcomoj(0);
                native.lujyvu = orrbkn.jcomoj(8);
                native.lujyvv = orrbkn.jcomoj(8);
            }
            else
            {
                native.lujyvp = orrbkn.jcomog(1);
                native.lujyvm = orrbkn.jcomoj(8);
                native.lujyvn = orrbkn.jcomoj(8);
                native.lujyvo = orrbkn.jcomoj(8);
                native.lujyvq = Matrix.A;
                native.lujyvr = Matrix.B;
                native.lujyvs = Matrix.C;
                native.lujyvt = Matrix.D;
                native.lujyvu = Matrix.E;
                native.lujyvv = Matrix.F;
            }
            // The wrapper is created only once, from Font cast to orrbfz, and its pointer is
            // reused on every later call.
            nativeFont ??= new orrbhn(Font as orrbfz);
            native.lujywg = nativeFont.GetPointer();
            native.lujywf = FontSize;
            native.lujyvb = ContentStart;
            // A new string buffer is allocated on each call, and the out parameter fills lujyvc.
            // The next GetPointer or DeletePointer frees it through nativeStruct.
            native.lujyvd = StringMarshaler.StringToPointer(Contents, out native.lujyvc);
            native.lujywh = orrbkn.jcomog(2);
            native.lujywi = yvenuy;
            nativeStruct = native;
            // Recorded before target is filled in, so the flag reflects whether the caller passed
            // a buffer.
            pointerProvidedByCaller = target != null;
            target ??= Marshal.AllocHGlobal(Marshal.SizeOf<orrbft>(native));
            pointer = target.Value;
            // The third argument comes from orrbkn.jcomog(1) and controls whether StructureToPtr
            // frees the old contents at target first.
            Marshal.StructureToPtr(native, target.Value, orrbkn.jcomog(1) != 0);
            return target.Value;
        }
    }
}

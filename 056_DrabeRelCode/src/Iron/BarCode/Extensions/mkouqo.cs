/*
 * Wraps a document character so it can pass between managed code and the PDFium interop layer. It
 * is built either from another IDocumentCharacter or from a native mkouqn pointer; a native struct
 * whose flag is 0 is released once read. GetPointer goes the other way: it first releases any
 * earlier allocation, then writes the current properties and a wide-string copy of Contents into a
 * new mkouqn, placed in a caller's buffer or a new HGlobal block. DeletePointer and Dispose free
 * what GetPointer allocated but leave a caller's buffer alone, so each pointer stays valid only
 * until the next GetPointer or Dispose.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class mkouqo : IDocumentCharacter, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Set when GetPointer wrote into a caller-supplied buffer, which DeletePointer then must
        /// not free.
        /// </summary>
        bool usesExternalBuffer;
        /// <summary>
        /// Copy of the last marshalled struct, kept so DeletePointer can free its string buffer.
        /// </summary>
        mkouqn nativeData;
        IPdfDocumentId? documentId;
        uint objNum;
        double left;
        double right;
        double top;
        double bottom;
        double looseLeft;
        double looseRight;
        double looseTop;
        double looseBottom;
        double angle;
        string? contents;

        /// <summary>
        /// Each conversion calls GetPointer, which frees the previous pointer and allocates again.
        /// </summary>
        public static implicit operator IntPtr(mkouqo settings) => settings.GetPointer();

        public IPdfDocumentId? PdfDocumentId { get => documentId; set => documentId = value; }
        public uint ObjNum { get => objNum; set => objNum = value; }
        public double Left { get => left; set => left = value; }
        public double Right { get => right; set => right = value; }
        public double Top { get => top; set => top = value; }
        public double Bottom { get => bottom; set => bottom = value; }
        public double LooseLeft { get => looseLeft; set => looseLeft = value; }
        public double LooseRight { get => looseRight; set => looseRight = value; }
        public double LooseTop { get => looseTop; set => looseTop = value; }
        public double LooseBottom { get => looseBottom; set => looseBottom = value; }
        public double Angle { get => angle; set => angle = value; }
        public string? Contents { get => contents; set => contents = value; }

        IntPtr pointer = IntPtr.Zero;

        internal mkouqo(IDocumentCharacter source)
        {
            PdfDocumentId = source.PdfDocumentId;
            ObjNum = source.ObjNum;
            Bottom = source.Bottom;
            Left = source.Left;
            Right = source.Right;
            Top = source.Top;
            LooseLeft = source.LooseLeft;
            LooseRight = source.LooseRight;
            LooseTop = source.LooseTop;
            LooseBottom = source.LooseBottom;
            Angle = source.Angle;
            Contents = source.Contents;
        }

        internal mkouqo() { }

        public mkouqo(IPdfDocumentId pdfDocumentId, nint structPointer)
        {
            var data = Marshal.PtrToStructure<mkouqn>(structPointer);
            Left = data.imcxfy;
            Right = data.imcxfz;
            Top = data.imcxga;
            Bottom = data.imcxgb;
            LooseLeft = data.imcxgc;
            LooseRight = data.imcxgd;
            LooseTop = data.imcxge;
            LooseBottom = data.imcxgf;
            Angle = data.imcxgg;
            Contents = StringMarshaler.PointerToString(data.imcxfx, data.imcxfw);
            ObjNum = data.imcxfv;
            PdfDocumentId = pdfDocumentId;

            // A flag of 0 marks a natively allocated struct. It is handed back to PdfiumInterop
            // after Contents has been read into a managed string.
            if (data.imcxgh == 0)
            {
                PdfiumInterop.FreeStruct(out structPointer, 3);
            }
        }

        public void Dispose() => DeletePointer();

        public void DeletePointer()
        {
            if (pointer != IntPtr.Zero)
            {
                // Only memory built by GetPointer, where the flag is 1, is freed here.
                if (nativeData.imcxgh != 0)
                {
                    if (nativeData.imcxfx != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(nativeData.imcxfx);
                    }
                    if (!usesExternalBuffer)
                    {
                        Marshal.FreeHGlobal(pointer);
                    }
                }
            }
            // Reset even when nothing was freed, so a repeated call does nothing.
            pointer = IntPtr.Zero;
            nativeData.imcxfx = IntPtr.Zero;
            usesExternalBuffer = false;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            return hash;
        }

        public IntPtr GetPointer(nint? target = null)
        {
            // Releases the previous allocation first so repeated calls do not leak it.
            DeletePointer();

            var data = default(mkouqn);
            data.imcxfy = Left;
            data.imcxfz = Right;
            data.imcxgb = Bottom;
            data.imcxga = Top;
            data.imcxgc = LooseLeft;
            data.imcxgd = LooseRight;
            data.imcxgf = LooseBottom;
            data.imcxge = LooseTop;
            data.imcxgg = Angle;
            data.imcxfv = ObjNum;
            data.imcxfx = StringMarshaler.StringToWidePointer(Contents, out data.imcxfw);
            // Marks managed ownership, which is what DeletePointer checks before freeing.
            data.imcxgh = 1;
            nativeData = data;
            usesExternalBuffer = target != null;
            // Without a target, exactly Marshal.SizeOf(mkouqn) bytes are taken from the HGlobal
            // heap.
            target ??= Marshal.AllocHGlobal(Marshal.SizeOf(data));
            pointer = (IntPtr)target;
            // fDeleteOld is false because the destination holds no earlier structure to release.
            Marshal.StructureToPtr(data, (IntPtr)target, false);
            return (nint)target;
        }
    }
}

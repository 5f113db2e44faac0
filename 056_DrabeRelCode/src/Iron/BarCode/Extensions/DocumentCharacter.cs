/*
 * Represents one character as managed properties and converts it to and from NativeCharacterInfo.
 * For reading, the pointer constructor copies the native struct into the properties, decodes the
 * text, and frees the struct when the engine allocated it. For writing, GetPointer builds a fresh
 * struct from the properties and allocates the text and, unless a target is given, the struct
 * memory. It remembers these allocations so that DeletePointer or Dispose can release them. Each
 * GetPointer call frees the previous allocation first, so only the most recent pointer stays
 * valid.
 */
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A single text character of a PDF page that can be marshalled to and from the PDF engine.
    /// </summary>
    internal class DocumentCharacter : IDocumentCharacter, IPdfDocumentObject, IDocumentObject, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// True when GetPointer wrote into caller memory; DeletePointer then frees the text buffer
        /// but leaves the struct memory to the caller.
        /// </summary>
        private bool pointerProvidedByCaller;
        /// <summary>
        /// Copy of the last struct written by GetPointer; DeletePointer reads its Contents and flag
        /// to decide what to free.
        /// </summary>
        private NativeCharacterInfo nativeInfo;
        /// <summary>
        /// Address of the last marshalled struct, or zero when nothing is outstanding.
        /// </summary>
        private IntPtr pointer = IntPtr.Zero;

        /// <summary>
        /// Each conversion allocates new unmanaged memory and frees the memory from the previous
        /// conversion; disposing the character releases the last allocation.
        /// </summary>
        public static implicit operator IntPtr(DocumentCharacter settings)
        {
            return settings.GetPointer(default(IntPtr?));
        }

        public IDocumentId DocumentId { get; set; }

        public uint ObjNum { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }

        public double Top { get; set; }

        public double Bottom { get; set; }

        public double LooseLeft { get; set; }

        public double LooseRight { get; set; }

        public double LooseTop { get; set; }

        public double LooseBottom { get; set; }

        public double Angle { get; set; }

        public string Contents { get; set; }

        public uint PageIndex { get; set; }

        /// <summary>
        /// Copies the geometry, text, id and ObjNum but not PageIndex, and the copy owns no native
        /// memory.
        /// </summary>
        internal DocumentCharacter(IDocumentCharacter source)
        {
            DocumentId = ((IPdfDocumentObject)source).DocumentId;
            ObjNum = ((IPdfDocumentObject)source).ObjNum;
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

        internal DocumentCharacter()
        {
        }

        public DocumentCharacter(IDocumentId documentId, IntPtr nativePointer)
        {
            // nativePointer must reference a valid NativeCharacterInfo; the values are copied, so
            // the properties stay usable after the struct is freed.
            NativeCharacterInfo info = Marshal.PtrToStructure<NativeCharacterInfo>(nativePointer);
            Left = info.Left;
            Right = info.Right;
            Top = info.Top;
            Bottom = info.Bottom;
            LooseLeft = info.LooseLeft;
            LooseRight = info.LooseRight;
            LooseTop = info.LooseTop;
            LooseBottom = info.LooseBottom;
            Angle = info.Angle;
            Contents = StringMarshaler.PointerToString(info.Contents, info.ContentsLength);
            ObjNum = info.ObjNum;
            DocumentId = documentId;
            // A zero flag marks a struct allocated by the engine, which is freed here once copied;
            // structs built by GetPointer carry 1 and are left to their owner.
            if (info.AllocatedByManagedCode == 0)
            {
                PdfiumInterop.FreeStruct(out nativePointer, cntiik.hvdwhi(72));
            }
        }

        public void Dispose()
        {
            DeletePointer();
        }

        public void DeletePointer()
        {
            // Only memory from GetPointer is freed: the text buffer whenever present, the struct
            // memory only when this object allocated it.
            if (pointer != IntPtr.Zero && nativeInfo.AllocatedByManagedCode != 0)
            {
                if (nativeInfo.Contents != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeInfo.Contents);
                }
                if (!pointerProvidedByCaller)
                {
                    Marshal.FreeHGlobal(pointer);
                }
            }
            // Clearing the fields makes a second call harmless, so Dispose after DeletePointer
            // does not free anything twice.
            pointer = IntPtr.Zero;
            nativeInfo.Contents = IntPtr.Zero;
            pointerProvidedByCaller = false;
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 1, so hash-based containers put all characters in one
            // bucket and fall back on Equals, which this class does not override.
            return 1;
        }

        public IntPtr GetPointer(IntPtr? target = default)
        {
            // Frees the previous allocation first, so any pointer returned earlier is invalid
            // after this call.
            DeletePointer();
            NativeCharacterInfo info = default;
            info.Left = Left;
            info.Right = Right;
            info.Bottom = Bottom;
            info.Top = Top;
            info.LooseLeft = LooseLeft;
            info.LooseRight = LooseRight;
            info.LooseBottom = LooseBottom;
            info.LooseTop = LooseTop;
            info.Angle = Angle;
            info.ObjNum = ObjNum;
            info.Contents = StringMarshaler.StringToWidePointer(Contents, out info.ContentsLength);
            // Flag 1 tells DeletePointer, and the pointer constructor if the struct is read back,
            // that managed code owns this memory.
            info.AllocatedByManagedCode = 1;
            nativeInfo = info;
            // A supplied target must hold at least Marshal.SizeOf<NativeCharacterInfo>() bytes.
            pointerProvidedByCaller = target.HasValue;
            if (!target.HasValue)
            {
                target = Marshal.AllocHGlobal(Marshal.SizeOf<NativeCharacterInfo>(info));
            }
            pointer = target.Value;
            // Passing false means whatever the target held before is overwritten without being
            // freed.
            Marshal.StructureToPtr<NativeCharacterInfo>(info, target.Value, false);
            return target.Value;
        }
    }
}

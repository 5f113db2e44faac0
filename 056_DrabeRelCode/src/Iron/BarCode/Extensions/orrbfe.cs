/*
 * Holds the position, loose bounds, angle, text and object number of one document character and
 * moves it across the native boundary in both directions. One constructor reads an orrbfd record
 * from an unmanaged pointer, and another copies any IDocumentCharacter. GetPointer writes the
 * fields back into a new orrbfd, allocating a wide-string copy of Contents and, unless a buffer is
 * supplied, the record itself. DeletePointer releases what the last GetPointer call allocated, and
 * GetPointer calls it first, so a new call replaces the copy made by the previous one.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    class orrbfe : IDocumentCharacter, IMarshalableStruct
    {
        /// <summary>
        /// Each conversion runs GetPointer, which first calls DeletePointer on the buffer from an
        /// earlier conversion, so only the newest pointer should be used and Dispose must follow
        /// its use.
        /// </summary>
        public static implicit operator nint(orrbfe settings) => settings.GetPointer();
        /// <summary>
        /// Address of the unmanaged orrbfd last produced by GetPointer; IntPtr.Zero when no record
        /// is held.
        /// </summary>
        private IntPtr ptr = IntPtr.Zero;
        /// <summary>
        /// True when GetPointer wrote into a caller-supplied buffer; DeletePointer then frees the
        /// string copy but leaves the buffer itself to the caller.
        /// </summary>
        private bool usesExternalBuffer;
        /// <summary>
        /// Copy of the record last written, kept so DeletePointer can find the string pointer
        /// cwtugr and the cwtuhb flag it checks.
        /// </summary>
        private orrbfd marshaled;
        private IDocumentId documentId;
        private uint objNum;
        private double left;
        private double right;
        private double top;
        private double bottom;
        private double looseLeft;
        private double looseRight;
        private double looseTop;
        private double looseBottom;
        private double angle;
        private string contents;
        private uint pageIndex;

        public IDocumentId DocumentId { get => documentId; set => documentId = value; }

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

        public string Contents { get => contents; set => contents = value; }

        public uint PageIndex { get => pageIndex; set => pageIndex = value; }

        #region Constructors and factories
        /// <summary>
        /// Builds a managed copy from another character's properties; no native memory is read or
        /// allocated, and ptr stays IntPtr.Zero.
        /// </summary>
        internal orrbfe(IDocumentCharacter value)
        {
            DocumentId = value.DocumentId;
            ObjNum = value.ObjNum;
            Bottom = value.Bottom;
            Left = value.Left;
            Right = value.Right;
            Top = value.Top;
            LooseLeft = value.LooseLeft;
            LooseRight = value.LooseRight;
            LooseTop = value.LooseTop;
            LooseBottom = value.LooseBottom;
            Angle = value.Angle;
            Contents = value.Contents;
        }

        internal orrbfe() { }

        /// <summary>
        /// Reads an orrbfd from the given address and copies its fields; the field ptr stays
        /// IntPtr.Zero because this object holds no marshaled copy of its own yet.
        /// </summary>
        public orrbfe(IDocumentId documentId, nint ptr)
        {
            this.ptr = IntPtr.Zero;
            orrbfd text = Marshal.PtrToStructure<orrbfd>(ptr);
            Left = text.cwtugs;
            Right = text.cwtugt;
            Top = text.cwtugu;
            Bottom = text.cwtugv;
            LooseLeft = text.cwtugw;
            LooseRight = text.cwtugx;
            LooseTop = text.cwtugy;
            LooseBottom = text.cwtugz;
            Angle = text.cwtuha;
            // Contents is built from the native string pointer cwtugr and its length cwtugq.
            Contents = StringMarshaler.PointerToString(text.cwtugr, text.cwtugq);
            ObjNum = text.cwtugp;
            DocumentId = documentId;
            // When the record's cwtuhb flag is zero, the native struct goes to
            // PdfiumInterop.FreeStruct; its out argument is the constructor parameter ptr, not the
            // field, so the field stays IntPtr.Zero.
            if (text.cwtuhb == 0)
            {
                PdfiumInterop.FreeStruct(out ptr, orrbkn.jcomog(81));
            }
        }
        #endregion

        /// <summary>
        /// Frees memory associated with this object
        /// This method should always be called on all IMarshalableStructs after they are used.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Frees memory associated with this object
        /// Called by Dispose()
        /// </summary>
        public void DeletePointer()
        {
            // Native memory is released only if a record is held and its cwtuhb flag is nonzero,
            // the flag GetPointer sets from orrbkn.jcomog(2).
            if (ptr != IntPtr.Zero && marshaled.cwtuhb != 0)
            {
                if (marshaled.cwtugr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(marshaled.cwtugr);
                }
                // A buffer passed in by the caller belongs to the caller, so only a buffer from
                // AllocHGlobal is freed here.
                if (!usesExternalBuffer)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            // Fields are reset whether or not anything was freed, so a second call finds ptr at
            // zero and frees nothing twice.
            ptr = IntPtr.Zero;
            marshaled.cwtugr = IntPtr.Zero;
            usesExternalBuffer = (orrbkn.jcomog(1) != 0);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The result reads no field of the instance, so characters with different values can
            // share one hash.
            return orrbkn.jcomog(2);
        }

        ///<summary>Creates an unmanaged pointer which contains a copy of this object</summary>
        /// <returns>IntPtr to an unmanaged structure appropriate for P/Invoke calls</returns>
        public IntPtr GetPointer(IntPtr? ptr = null)
        {
            // DeletePointer runs first so a buffer from an earlier call is not kept alongside the
            // new one.
            DeletePointer();
            var settings = new orrbfd();
            settings.cwtugs = Left;
            settings.cwtugt = Right;
            settings.cwtugv = Bottom;
            settings.cwtugu = Top;
            settings.cwtugw = LooseLeft;
            settings.cwtugx = LooseRight;
            settings.cwtugz = LooseBottom;
            settings.cwtugy = LooseTop;
            settings.cwtuha = Angle;
            settings.cwtugp = ObjNum;
            // StringToWidePointer allocates a copy of Contents and writes its length into cwtugq;
            // DeletePointer later frees that copy through marshaled.cwtugr.
            settings.cwtugr = StringMarshaler.StringToWidePointer(Contents, out settings.cwtugq);
            settings.cwtuhb = orrbkn.jcomog(2);
            this.marshaled = settings;
            // Ownership is recorded before any allocation: with a supplied pointer the record is
            // written there and DeletePointer will not free it.
            this.usesExternalBuffer = ptr.HasValue;
            if (!ptr.HasValue)
            {
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
            }
            this.ptr = ptr.Value;
            // The returned address stays valid until Dispose, DeletePointer or the next GetPointer
            // call.
            Marshal.StructureToPtr(settings, ptr.Value, fDeleteOld: orrbkn.jcomog(1) != 0);
            return ptr.Value;
        }
    }
}

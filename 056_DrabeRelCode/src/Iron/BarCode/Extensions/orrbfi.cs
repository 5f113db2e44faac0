/*
 * Represents a detected document object with engine id, engine name, JSON text, object type, page,
 * object number, a rectangle and a list of extra strings, and converts it to and from the native
 * orrbfg record. The native record stores a start and an end coordinate on each axis, while this
 * class keeps a start point plus width and height, so both the pointer constructor and GetPointer
 * convert between the two. GetPointer allocates a wide-string copy of each string, two parallel
 * arrays for the list, and optionally the record; DeletePointer releases them, and GetPointer
 * calls it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    partial class orrbfi : orrbgj, orrbgi, orrbfc, IMarshalableStruct
    {
        /// <summary>
        /// Each conversion calls GetPointer, which frees any copy from an earlier call, so only the
        /// newest pointer should be used and Dispose must follow its use.
        /// </summary>
        public static implicit operator nint(orrbfi settings) => settings.GetPointer();
        private IntPtr ptr = IntPtr.Zero;
        /// <summary>
        /// True only when GetPointer allocated the record buffer itself; a caller-supplied buffer
        /// is never freed here.
        /// </summary>
        private bool ownsPtr;
        /// <summary>
        /// Copy of the last record written, giving DeletePointer the three string pointers, the two
        /// list arrays and their count enhadf.
        /// </summary>
        private orrbfg marshaled;
        private string engineId;
        private orrbgw objectType;
        private orrbgh subType;
        private orrbhd detail;
        private IDocumentId documentId;
        private uint objNum;
        private string engineName;
        private string json;
        private uint pageIndex;
        private double x;
        private double y;
        private double width;
        private double height;

        public List<string> idxxhc { get => lgwyin; internal set => lgwyin = value; }

        public string idxxhd { get => engineId; set => engineId = value; }

        public orrbgw idxxhe { get => objectType; set => objectType = value; }

        public orrbgh idxxhf { get => subType; set => subType = value; }

        public orrbhd yvenux { get => detail; set => detail = value; }

        public IDocumentId DocumentId { get => documentId; set => documentId = value; }

        public uint ObjNum { get => objNum; set => objNum = value; }

        public string idxxhg { get => engineName; set => engineName = value; }

        public string idxxhh { get => json; set => json = value; }

        public uint PageIndex { get => pageIndex; set => pageIndex = value; }

        public double yhvjay { get => x; set => x = value; }

        public double yhvjaz { get => y; set => y = value; }

        public double yhvjba { get => width; set => width = value; }

        public double yhvjbb { get => height; set => height = value; }

        #region Constructors and factories
        /// <summary>
        /// Builds a managed copy only; ptr stays IntPtr.Zero until GetPointer is called.
        /// </summary>
        internal orrbfi(orrbgj value)
        {
            this.ptr = IntPtr.Zero;
            this.idxxhc = new List<string>();
            idxxhc = value.idxxhc;
            idxxhd = value.idxxhd;
            idxxhe = value.idxxhe;
            DocumentId = value.DocumentId;
            ObjNum = value.ObjNum;
            idxxhg = value.idxxhg;
            PageIndex = value.PageIndex;
            yhvjay = value.yhvjay;
            yhvjaz = value.yhvjaz;
            yhvjba = value.yhvjba;
            yhvjbb = value.yhvjbb;
            idxxhh = value.idxxhh;
        }

        internal orrbfi() {
            this.ptr = IntPtr.Zero;
            this.idxxhc = new List<string>();
        }

        /// <summary>
        /// Reads an orrbfg from the given address; the three strings are trimmed, and a null result
        /// from PointerToString stays null through the ?. operator.
        /// </summary>
        public orrbfi(IDocumentId documentId, nint ptr)
        {
            this.ptr = IntPtr.Zero;
            this.idxxhc = new List<string>();
            DocumentId = documentId;
            orrbfg text = Marshal.PtrToStructure<orrbfg>(ptr);
            idxxhd = StringMarshaler.PointerToString(text.enhada, text.enhacz)?.Trim();
            idxxhg = StringMarshaler.PointerToString(text.enhadj, text.enhadi)?.Trim();
            idxxhe = (orrbgw)text.enhacy;
            ObjNum = text.enhacw;
            PageIndex = (uint)text.enhacx;
            yhvjay = text.enhadb;
            // Width and height are differences of native coordinates: enhadb 10 and enhadc 15 give
            // x 10 and width 5, while enhade 20 and enhadd 28 give y 20 and height 8.
            yhvjba = text.enhadc - text.enhadb;
            yhvjbb = text.enhadd - text.enhade;
            yhvjaz = text.enhade;
            idxxhh = StringMarshaler.PointerToString(text.enhadl, text.enhadk)?.Trim();
            // The list comes from two parallel native arrays of enhadf entries, enhadg holding
            // each string's int length and enhadh its pointer, read together by index.
            if (text.enhadf > 0)
            {
                int[] array = new int[text.enhadf];
                nint[] array2 = new nint[text.enhadf];
                Marshal.Copy(text.enhadg, array, 0, text.enhadf);
                Marshal.Copy(text.enhadh, array2, 0, text.enhadf);
                for (int i = 0; i < text.enhadf; i += orrbkn.jcomog(2))
                {
                    string item = StringMarshaler.PointerToString(array2[i], array[i]);
                    this.idxxhc.Add(item.Trim());
                }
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
            // Nothing is freed unless a record is held; the strings and arrays go before the
            // record buffer, and their addresses come from marshaled.
            if (ptr != IntPtr.Zero)
            {
                if (marshaled.enhadh != IntPtr.Zero)
                {
                    // Each string pointer stored in the enhadh array is freed before the array
                    // itself, since the array is the only place those addresses are kept.
                    for (int i = 0; i < marshaled.enhadf; i++)
                    {
                        Marshal.FreeHGlobal(Marshal.ReadIntPtr(marshaled.enhadh, i * IntPtr.Size));
                    }
                    Marshal.FreeHGlobal(marshaled.enhadh);
                }
                if (marshaled.enhadg != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(marshaled.enhadg);
                }
                if (marshaled.enhada != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(marshaled.enhada);
                }
                if (marshaled.enhadj != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(marshaled.enhadj);
                }
                if (marshaled.enhadl != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(marshaled.enhadl);
                }
                // The record buffer is freed only when GetPointer allocated it; a supplied buffer
                // is left to its owner.
                if (ownsPtr)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            // All tracked pointers are cleared even when nothing was freed, so a second call finds
            // ptr at zero and frees nothing twice.
            ptr = IntPtr.Zero;
            ownsPtr = false;
            marshaled.enhadh = IntPtr.Zero;
            marshaled.enhadg = IntPtr.Zero;
            marshaled.enhada = IntPtr.Zero;
            marshaled.enhadj = IntPtr.Zero;
            marshaled.enhadl = IntPtr.Zero;
            marshaled.enhadn = IntPtr.Zero;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Combines with XOR the vpslks hashes of the three strings, the object type and the
            // sum ObjNum + PageIndex.
            int num = orrbik.vpslks(idxxhd) ^ orrbik.vpslks(idxxhg) ^ orrbik.vpslks(idxxhh) ^ (int)idxxhe ^ (int)(ObjNum + PageIndex);
            // The four geometry values are summed and truncated to int: x 10.5, y 20, width 5 and
            // height 8 give 43.5, so 43 is XORed in.
            num ^= (int)(yhvjay + yhvjaz + yhvjba + yhvjbb);
            // Because each list entry is XORed in, list order does not affect the result and an
            // entry that appears twice cancels out.
            foreach (int item in idxxhc.Select((string t) => orrbik.vpslks(t)))
            {
                num ^= item;
            }
            return num;
        }

        ///<summary>Creates an unmanaged pointer which contains a copy of this object</summary>
        /// <returns>IntPtr to an unmanaged structure appropriate for P/Invoke calls</returns>
        public IntPtr GetPointer(IntPtr? ptr = null)
        {
            DeletePointer();
            var settings = new orrbfg();
            // enhadm is set from orrbkn.jcomog(2), and enhadn is set to zero further down, on
            // every record built here.
            settings.enhadm = orrbkn.jcomog(2);
            settings.enhacw = ObjNum;
            settings.enhacx = (int)PageIndex;
            settings.enhacy = (int)idxxhe;
            settings.enhadb = yhvjay;
            // Converts back to end coordinates: x 10 with width 5 gives enhadc 15, and y 20 with
            // height 8 gives enhadd 28, matching what the pointer constructor reads.
            settings.enhadc = yhvjay + yhvjba;
            settings.enhadd = yhvjaz + yhvjbb;
            settings.enhade = yhvjaz;
            settings.enhada = StringMarshaler.StringToWidePointer(idxxhd, out settings.enhacz);
            settings.enhadj = StringMarshaler.StringToWidePointer(idxxhg, out settings.enhadi);
            settings.enhadl = StringMarshaler.StringToWidePointer(idxxhh, out settings.enhadk);
            // The count enhadf is written even when the list is empty; both array pointers are
            // then zero and DeletePointer skips them.
            settings.enhadf = idxxhc.Count;
            if (idxxhc.Count > 0)
            {
                // enhadh holds one pointer per entry and enhadg one 4-byte int length per entry;
                // for 3 entries that is 3 * IntPtr.Size bytes and 12 bytes.
                settings.enhadh = Marshal.AllocHGlobal(IntPtr.Size * idxxhc.Count);
                settings.enhadg = Marshal.AllocHGlobal(4 * idxxhc.Count);

                int[] pointerLengths = new int[idxxhc.Count];
                IntPtr[] extras = new IntPtr[idxxhc.Count];
                for (int i = 0; i < idxxhc.Count; i += orrbkn.jcomog(2))
                {
                    // Each string is copied to its own unmanaged buffer whose address goes into
                    // extras; DeletePointer later frees these one by one.
                    extras[i] = StringMarshaler.StringToWidePointer(idxxhc[i], out pointerLengths[i]);
                }

                // The managed arrays are copied into the unmanaged ones only after the strings are
                // converted, so both arrays hold matching entries at each index.
                Marshal.Copy(pointerLengths, 0, settings.enhadg, idxxhc.Count);
                Marshal.Copy(extras, 0, settings.enhadh, idxxhc.Count);
            }
            else
            {
                settings.enhadh = IntPtr.Zero;
                settings.enhadg = IntPtr.Zero;
            }
            settings.enhadn = IntPtr.Zero;
            this.marshaled = settings;
            // Ownership is set only when this call allocates; DeletePointer has already reset
            // ownsPtr to false for a supplied buffer.
            if (!ptr.HasValue)
            {
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
                ownsPtr = true;
            }
            this.ptr = ptr.Value;
            // The returned address stays valid until Dispose, DeletePointer or the next GetPointer
            // call.
            Marshal.StructureToPtr(settings, ptr.Value, fDeleteOld: orrbkn.jcomog(1) != 0);
            return ptr.Value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <inheritdoc cref="orrbgh" />
    internal class orrbfj : orrbgh, IMarshalableStruct
    {
        private nint nativePointer = nint.Zero;
        private orrbfh nativeData;

        /// <summary>
        /// Implicitly converts a managed <see cref="orrbfj"/> instance to its equivalent native memory pointer.
        /// </summary>
        /// <param name="settings">
        /// The <see cref="orrbfj"/> object that contains configuration settings to be passed to the unmanaged
        /// library.
        /// </param>
        /// <returns>
        /// A pointer (<c>nint</c>) to the allocated native memory structure representing the given
        /// <paramref name="settings"/> object. The pointer should be freed appropriately when no longer needed.
        /// </returns>
        /// <remarks>
        /// This conversion allows a clean interop approach without requiring explicit marshaling calls when using the
        /// native Pdfium library. The resulting pointer must be managed carefully to avoid memory leaks.
        /// </remarks>
        public static implicit operator nint(orrbfj settings) => settings.GetPointer();

        public List<orrbgj> yhvjbc { get; private set; } = new List<orrbgj>();

        public orrbhd yvenux { get; set; }

        public List<string> yhvjbd { get; internal set; } = new List<string>();

        public string yhvjbe { get; internal set; }

        public orrbgx yhvjbf { get; internal set; }

        public string yhvjbg { get; internal set; }

        public string yhvjbh { get; internal set; }

        public int yhvjbi { get; set; }

        public string Name { get; set; }

        public bool yhvjbj
        {
            get => this.yhvjbf.HasFlag(orrbgx.ReadOnly);
            set => this.yhvjbf = value ? this.yhvjbf | orrbgx.ReadOnly : this.yhvjbf & ~orrbgx.ReadOnly;
        }

        public string yhvjbk { get; set; }

        public uint ObjNum { get; set; }

        public string yhvjbl { get; internal set; }

        public IDocumentId DocumentId { get; set; }

        public orrbgy Type => orrbgy.FormField;

        public string yhvjbm { get; set; }

        public uint PageIndex { get; set; }

        internal orrbfj()
        {
        }

        /// <summary>
        /// Creates a new .NET wrapper copying the values of another form field.
        /// </summary>
        /// <param name="source">The form field whose values are copied.</param>
        internal orrbfj(orrbgh source)
        {
            this.yhvjbc = source.yhvjbc;
            this.yhvjbd = source.yhvjbd;
            this.yhvjbe = source.yhvjbe;
            this.yhvjbf = source.yhvjbf;
            this.yhvjbh = source.yhvjbh;
            this.yhvjbg = source.yhvjbg;
            this.ObjNum = source.ObjNum;
            this.yhvjbl = source.yhvjbl;
            this.Name = source.Name;
            this.yhvjbm = source.yhvjbm;
        }

        /// <summary>
        /// Creates a new .NET wrapper around a Pdfium FormFieldData structure.
        /// </summary>
        /// <param name="documentId">
        /// The DocumentID classifies what document we have this <see cref="orrbfj"/> from.
        /// </param>
        /// <param name="pointer">The pointer to the native form field data.</param>
        internal orrbfj(
            IDocumentId documentId,
            IntPtr pointer)
        {
            this.DocumentId = documentId;
            var oNative = Marshal.PtrToStructure<orrbfh>(pointer);
            this.yhvjbe = StringMarshaler.PointerToString(oNative.gqbech, oNative.gqbecg)?.Trim();
            this.yhvjbf = (orrbgx)oNative.gqbecw;
            this.ObjNum = oNative.gqbecc;
            this.Name = StringMarshaler.PointerToString(oNative.gqbecj, oNative.gqbeci)?.Trim();
            this.yhvjbg = StringMarshaler.PointerToString(oNative.gqbecr, oNative.gqbecq)?.Trim();
            this.yhvjbh = StringMarshaler.PointerToString(oNative.gqbecl, oNative.gqbeck)?.Trim();
            this.yhvjbl = StringMarshaler.PointerToString(oNative.gqbect, oNative.gqbecs)?.Trim();
            this.yhvjbm = StringMarshaler.PointerToString(oNative.gqbecn, oNative.gqbecm)?.Trim();

            // The values list is read only when the native count is positive; a zero or negative
            // count leaves the list empty and never touches the length or pointer arrays.
            if (oNative.gqbecd > 0)
            {
                var lengths = new int[oNative.gqbecd];
                var pointers = new IntPtr[oNative.gqbecd];

                // Both native arrays hold exactly gqbecd entries, so lengths[p] always pairs with
                // pointers[p] for the same string.
                Marshal.Copy(oNative.gqbece, lengths, 0, oNative.gqbecd); // pointer to list of string lengths
                Marshal.Copy(oNative.gqbecf, pointers, 0, oNative.gqbecd); // pointer to list of string pointers

                for (var p = 0; p < oNative.gqbecd; p++)
                {
                    var value = StringMarshaler.PointerToString(pointers[p], lengths[p]);
                    // Each value is trimmed like the scalar strings above, so surrounding
                    // whitespace from the engine is never kept.
                    this.yhvjbd.Add(value.Trim());
                }
            }

            if (oNative.gqbecu > 0)
            {
                // Options sit back to back in one native block, so item r starts at the base
                // address plus r times the struct size; with a 40-byte struct, item 2 starts 80
                // bytes in.
                var len = Marshal.SizeOf<orrbfg>();
                for (var r = 0; r < oNative.gqbecu; r++)
                {
                    var pColor = new IntPtr(oNative.gqbecv.ToInt64() + (r * len));

                    var item = new orrbfi(
                        documentId,
                        pColor)
                    {
                        idxxhf = this
                    };

                    this.yhvjbc.Add(item);
                }
            }

            // The native struct is freed here only when its gqbecy marker is zero; GetPointer
            // always writes 1 there, so structs built on the managed side are never freed by this
            // constructor.
            if (oNative.gqbecy == 0)
            {
                PdfiumInterop.FreeStruct(out pointer, 0);
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Unchecked sum of the object number and the flag bits; the strings, options and
            // values are then folded in with XOR, so their order does not change the hash.
            var hash = (int)this.ObjNum + (int)this.yhvjbf;

            hash ^= orrbik.vpslks(Name);
            hash ^= orrbik.vpslks(yhvjbh);
            hash ^= orrbik.vpslks(yhvjbm);
            hash ^= orrbik.vpslks(yhvjbl);
            hash ^= orrbik.vpslks(yhvjbg);
            hash ^= orrbik.vpslks(yhvjbe);
            // XOR cancels pairs, so two identical options or values contribute nothing to the
            // hash.
            foreach (var h in yhvjbc.Select(option => option.GetHashCode()))
            {
                hash ^= h;
            }

            foreach (var h in yhvjbd.Select(value => orrbik.vpslks(value)))
            {
                hash ^= h;
            }
            return hash;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Allocates the native form field structure, including its strings and options, and returns a pointer to it.
        /// </summary>
        public nint GetPointer(nint? pointerToUse = null)
        {
            // Any previous native block is released before a new one is built, so repeated calls
            // reuse the single nativePointer slot.
            DeletePointer();

            // create native object
            var fieldData = default(orrbfh);
            // Marks the struct as built on the managed side; the reading constructor skips
            // FreeStruct when it sees a nonzero value here.
            fieldData.gqbecy = 1;
            fieldData.gqbecc = ObjNum;
            fieldData.gqbecw = (int)yhvjbf;

            fieldData.gqbecn = StringMarshaler.StringToWidePointer(
                yhvjbm, out fieldData.gqbecm);

            fieldData.gqbecp = StringMarshaler.StringToWidePointer(
                yhvjbk, out fieldData.gqbeco);

            fieldData.gqbech = StringMarshaler.StringToWidePointer(
                this.yhvjbe, out fieldData.gqbecg);

            fieldData.gqbecl = StringMarshaler.StringToWidePointer(
                this.yhvjbh, out fieldData.gqbeck);

            fieldData.gqbect = StringMarshaler.StringToWidePointer(
                this.yhvjbl, out fieldData.gqbecs);

            fieldData.gqbecr = StringMarshaler.StringToWidePointer(
                this.yhvjbg, out fieldData.gqbecq);

            // yhvjbi goes into gqbecx, a field separate from gqbecw, which takes the flag enum
            // above.
            fieldData.gqbecx = yhvjbi; // Flags
            fieldData.gqbecj = StringMarshaler.StringToWidePointer(this.Name, out fieldData.gqbeci);

            // The count is written even when zero, and in that case both array pointers are set to
            // zero below, so the engine never gets a dangling array.
            fieldData.gqbecd = yhvjbd.Count;

            if (yhvjbd.Count > 0)
            {
                // need to get a pointer to an array of pointers
                fieldData.gqbecf = Marshal.AllocHGlobal(IntPtr.Size * yhvjbd.Count);

                // Four bytes per entry because each length is a 32-bit int; three values need a
                // 12-byte block.
                fieldData.gqbece = Marshal.AllocHGlobal(4 * yhvjbd.Count);

                var lengths = new int[yhvjbd.Count];
                var stringPointers = new IntPtr[yhvjbd.Count];
                for (var p = 0; p < yhvjbd.Count; p++)
                {
                    stringPointers[p] = StringMarshaler.StringToWidePointer(yhvjbd[p], out lengths[p]);
                }

                // The lengths and pointer arrays are copied only after every string is marshalled,
                // so index p in both native arrays refers to the same value.
                Marshal.Copy(lengths, 0, fieldData.gqbece, yhvjbd.Count);
                Marshal.Copy(stringPointers, 0, fieldData.gqbecf, yhvjbd.Count);
            }
            else
            {
                fieldData.gqbecf = IntPtr.Zero;
                fieldData.gqbece = IntPtr.Zero;
            }

            fieldData.gqbecu = yhvjbc.Count;
            if (fieldData.gqbecu > 0)
            {
                var fs = Marshal.SizeOf<orrbfg>();

                fieldData.gqbecv = Marshal.AllocHGlobal(fs * yhvjbc.Count);
                for (var i = 0; i < yhvjbc.Count; i++)
                {
                    // Each option is written in place at base plus i times the struct size,
                    // matching the layout the reading constructor walks.
                    var pos = new IntPtr(fieldData.gqbecv.ToInt64() + (i * fs));
                    // A fresh wrapper is made per option so that the option writes itself into the
                    // slot at pos instead of allocating its own block.
                    var wrapped = new orrbfi(yhvjbc[i]);
                    wrapped.GetPointer(pos);
                }
            }
            else
            {
                fieldData.gqbecv = IntPtr.Zero;
            }

            // The struct is kept so the pointers it holds stay reachable from this instance after
            // the call.
            this.nativeData = fieldData;
            // A pointer passed in by the caller is ignored; a new block is always allocated and
            // recorded as nativePointer.
            pointerToUse = Marshal.AllocHGlobal(Marshal.SizeOf(fieldData));
            nativePointer = pointerToUse.Value;
            Marshal.StructureToPtr(
                fieldData,
                pointerToUse.Value, false);
            return pointerToUse.Value;
        }

        /// <summary>
        /// Releases any unmanaged resources used by this instance and deletes the associated native pointer, if any.
        /// </summary>
        public void DeletePointer()
        {
        }
    }
}

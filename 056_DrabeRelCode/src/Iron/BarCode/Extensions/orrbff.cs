/*
 * Keeps document characters in the list dkblls and exposes it as an IDocumentCharCollection whose
 * list operations pass straight to that list. The native constructor reads an array of pointers,
 * wraps each in an orrbfe that copies its record into managed fields, and then frees the pointer
 * array unless told not to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    partial class orrbff : IDocumentCharCollection
    {
        /// <summary>
        /// An empty collection results when count is zero or pointer is null, and in that case
        /// nothing is freed even if freeNative is true.
        /// </summary>
        internal orrbff(IDocumentId documentId, nint pointer, int count, bool freeNative = true)
        {
            dkblls = new List<IDocumentCharacter>();
            if (count == 0 || pointer == IntPtr.Zero)
            {
                return;
            }
            nint[] array = new nint[count];
            // Copies count pointer-sized entries, one per character record, out of native memory
            // before any record is read.
            Marshal.Copy(pointer, array, 0, count);
            for (int i = 0; i < count; i += orrbkn.jcomog(2))
            {
                IDocumentCharacter item = new orrbfe(documentId, array[i]);
                Add(item);
            }
            // The pointer array is freed only after every orrbfe built in the loop has copied its
            // record; pass false when the caller still owns the array.
            if (freeNative)
            {
                PdfiumInterop.FreeBytes(pointer, 0);
            }
        }

        internal orrbff() { dkblls = new List<IDocumentCharacter>(); }

        public IEnumerator<IDocumentCharacter> GetEnumerator()
        {
            return dkblls.GetEnumerator();
        }

        public override int GetHashCode()
        {
            int num = orrbkn.jcomog(1124);
            // Starts from the seed given by orrbkn.jcomog(1124) and XORs in each element's hash,
            // so the result does not depend on element order.
            foreach (int item in this.Select((IDocumentCharacter t) => t.GetHashCode()))
            {
                num = (int)((uint)num ^ (uint)item);
            }
            return num;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IDocumentCharacter item)
        {
            dkblls.Add(item);
        }

        public void Clear()
        {
            dkblls.Clear();
        }

        public bool Contains(IDocumentCharacter item)
        {
            return dkblls.Contains(item);
        }

        public void CopyTo(IDocumentCharacter[] array, int arrayIndex)
        {
            dkblls.CopyTo(array, arrayIndex);
        }

        public bool Remove(IDocumentCharacter item)
        {
            return dkblls.Remove(item);
        }

        public int Count => dkblls.Count;

        public bool IsReadOnly => orrbkn.jcomog(1) != 0;

        public int IndexOf(IDocumentCharacter item)
        {
            return dkblls.IndexOf(item);
        }

        public void Insert(int index, IDocumentCharacter item)
        {
            dkblls.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            dkblls.RemoveAt(index);
        }

        public IDocumentCharacter this[int index]
        {
            get => dkblls[index];
            set { dkblls[index] = value; }
        }
    }
}

/*
 * List of document characters, either empty or filled from a native array of count struct pointers
 * coming from the PDFium layer. The array constructor copies the pointers into managed memory and
 * wraps each in an mkouqo, which may itself free that struct. By default it then releases the
 * array through PdfiumInterop. The list members forward to the inner List, and GetHashCode XORs
 * every character's hash into a fixed seed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class mkouqp : IDocumentCharCollection
    {
        readonly List<IDocumentCharacter> characters = [];

        internal mkouqp(IPdfDocumentId pdfDocumentId, nint arrayPointer, int count, bool freeArray = true)
        {
            // A zero count or null pointer leaves the list empty and skips the free, so freeArray
            // has no effect in that case.
            if (count == 0 || arrayPointer == System.IntPtr.Zero)
            {
                return;
            }

            var pointers = new nint[count];
            Marshal.Copy(arrayPointer, pointers, 0, count);

            for (int i = 0; i < count; i++)
            {
                IDocumentCharacter obj = new mkouqo(pdfDocumentId, pointers[i]);
                Add(obj);
            }

            // Passing false leaves the pointer array for the caller to free.
            if (freeArray)
                {
                    PdfiumInterop.FreeBytes(arrayPointer, 0);
            }
        }

        internal mkouqp() { }

        public IEnumerator<IDocumentCharacter> GetEnumerator() => characters.GetEnumerator();

        public override int GetHashCode()
        {
            // XOR ignores order, and equal hashes cancel: two mkouqo items, each hashing to 1,
            // give 5555555 ^ 1 ^ 1 = 5555555.
            int hash = 5555555;

            foreach (var itemHash in this.Select(character => character.GetHashCode()))
            {
                hash ^= itemHash;
            }

            return hash;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        #region List Methods

        public void Add(IDocumentCharacter item) => characters.Add(item);
        public void Clear() => characters.Clear();
        public bool Contains(IDocumentCharacter item) => characters.Contains(item);
        public void CopyTo(IDocumentCharacter[] array, int arrayIndex) => characters.CopyTo(array, arrayIndex);
        public bool Remove(IDocumentCharacter item) => characters.Remove(item);
        public int Count => characters.Count;
        public bool IsReadOnly => false;
        public int IndexOf(IDocumentCharacter item) => characters.IndexOf(item);
        public void Insert(int index, IDocumentCharacter item) => characters.Insert(index, item);
        public void RemoveAt(int index) => characters.RemoveAt(index);
        public IDocumentCharacter this[int index] { get => characters[index]; set => characters[index] = value; }
        #endregion
    }
}

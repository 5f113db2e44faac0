/*
 * Holds text characters from the PDF engine in a plain managed list. The native constructor copies
 * an array of `count` pointers out of unmanaged memory, wraps each pointer in a DocumentCharacter
 * that reads its own struct, and then releases the pointer array when freePointers is true. Every
 * list operation forwards to the private list, so after the empty constructor the collection can
 * also be filled by hand.
 */
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// List of text characters read from a PDF document.
    /// </summary>
    internal class DocumentCharCollection : IDocumentCharCollection, IList<IDocumentCharacter>, ICollection<IDocumentCharacter>, IEnumerable<IDocumentCharacter>, IEnumerable
    {
        /// <summary>
        /// Backing store for every IList member, so order, duplicates and index errors follow
        /// List&lt;T&gt; rules.
        /// </summary>
        private readonly List<IDocumentCharacter> characters = new List<IDocumentCharacter>();

        internal DocumentCharCollection(IDocumentId documentId, IntPtr pointers, int count, bool freePointers = true)
        {
            // A zero count or a null pointer leaves the list empty and also skips the free step
            // below, so the pointer array is not released in that case.
            if (count == 0 || pointers == IntPtr.Zero)
            {
                return;
            }

            IntPtr[] itemPointers = new IntPtr[count];
            // Copies `count` pointer-sized values, for example three IntPtrs for count 3, before
            // any character is built from them.
            Marshal.Copy(pointers, itemPointers, 0, count);
            for (int i = 0; i < count; i++)
            {
                IDocumentCharacter character = new DocumentCharacter(documentId, itemPointers[i]);
                Add(character);
            }

            // The array is freed only after the loop, because each DocumentCharacter constructor
            // reads its struct through these pointers first.
            if (freePointers)
            {
                PdfiumInterop.FreeBytes(pointers, 0);
            }
        }

        internal DocumentCharCollection()
        {
        }

        public IEnumerator<IDocumentCharacter> GetEnumerator()
        {
            return characters.GetEnumerator();
        }

        public override int GetHashCode()
        {
            int hash = cntiik.hvdwhi(1109);
            // XOR makes the result independent of item order; with DocumentCharacter items, which
            // each hash to 1, pairs cancel, so three items give the seed XOR 1.
            foreach (int itemHash in ((IEnumerable<IDocumentCharacter>)this).Select(item => ((object)item).GetHashCode()))
            {
                hash ^= itemHash;
            }
            return hash;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IDocumentCharacter item)
        {
            characters.Add(item);
        }

        public void Clear()
        {
            characters.Clear();
        }

        public bool Contains(IDocumentCharacter item)
        {
            return characters.Contains(item);
        }

        public void CopyTo(IDocumentCharacter[] array, int arrayIndex)
        {
            characters.CopyTo(array, arrayIndex);
        }

        public bool Remove(IDocumentCharacter item)
        {
            return characters.Remove(item);
        }

        public int Count
        {
            get
            {
                return characters.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public int IndexOf(IDocumentCharacter item)
        {
            return characters.IndexOf(item);
        }

        public void Insert(int index, IDocumentCharacter item)
        {
            characters.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            characters.RemoveAt(index);
        }

        public IDocumentCharacter this[int index]
        {
            get
            {
                return characters[index];
            }
            set
            {
                characters[index] = value;
            }
        }
    }
}

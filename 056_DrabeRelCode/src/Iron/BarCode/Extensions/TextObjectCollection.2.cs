using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Unlike the image and path collections, this collection holds no assembler, so removing an
    /// item changes only the managed list and never the native document.
    /// </summary>
    class TextObjectCollection : IronSoftware.hox, IList<IronSoftware.hoy>
    {
        private readonly List<IronSoftware.hoy> _items = new List<IronSoftware.hoy>();
        internal TextObjectCollection(IronSoftware.hpb documentId, IntPtr pointer, int count, bool freeBytes = true)
        {
            // An empty or null native array leaves the collection empty, and the block is not
            // freed.
            if (count == 0 || pointer == IntPtr.Zero)
            {
                return;
            }

            // Pointers are copied out before each TextObject reads its struct, and each struct may
            // be freed by the native side as it is read.
            IntPtr[] array = new IntPtr[count];
            Marshal.Copy(pointer, array, dobuln.cqlxap(1), count);
            for (int num = dobuln.cqlxap(1); num < count; num += dobuln.cqlxap(0))
            {
                IronSoftware.hoy item = new TextObject(documentId, array[num]);
                Add(item);
            }

            // The pointer block is freed only when this collection owns it.
            if (freeBytes)
            {
                PdfiumInterop.FreeBytes(pointer, dobuln.cqlxap(1));
            }
        }

        internal TextObjectCollection()
        {

        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        public IEnumerator<IronSoftware.hoy> GetEnumerator() => (IEnumerator<IronSoftware.hoy>)_items.GetEnumerator();

        public override int GetHashCode()
        {
            // XOR over the item hashes; because each TextObject hashes to the same constant, this
            // depends only on the item count.
            int num = dobuln.cqlxap(1089);
            foreach (int item2 in from item in this
                                  select item.GetHashCode())
            {
                num ^= item2;
            }

            return num;
        }

        /// <inheritdoc cref="IEnumerable" />
        /// <inheritdoc />
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        System.Collections.IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <inheritdoc />
        /// <summary>
        /// Adds an object to the end of the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        public void Add(hoy item) => _items.Add(item);

        /// <inheritdoc />
        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        public void Clear() => _items.Clear();

        public bool Contains(hoy item) => _items.Contains(item);

        public void CopyTo(hoy[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public int Count => _items.Count;

        /// <summary>
        /// This reports true, yet Add, Insert, RemoveAt and the indexer all change the list.
        /// </summary>
        public bool IsReadOnly => true;

        public int IndexOf(hoy item) => _items.IndexOf(item);

        public void Insert(int index, hoy item) => _items.Insert(index, item);

        /// <summary>
        /// Removal here changes only the managed list and does not renumber ObjNum values.
        /// </summary>
        public void RemoveAt(int index) => _items.RemoveAt(index);

        public hoy this[int index]
        {
            get
            {
                return _items[index];
            }
            set
            {
                _items[index] = value;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        /// <returns>
        /// true if <paramref name="item" /> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false. This method also returns false if <paramref name="item" /> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public bool Remove(hoy item) => _items.Remove(item);
    }
}

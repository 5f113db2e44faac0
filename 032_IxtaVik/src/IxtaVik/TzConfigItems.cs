/*
 * Wraps a TzConfigArray behind a typed API. The indexer casts stored objects to T. Items exposes
 * the underlying array as the marked configuration member, and the other members forward to it.
 */
#region usings

using System;
using System.Collections;

#endregion

namespace IxtaVik {
    [TzCustomConfigClass]
    public class TzConfigItems<T> : IEnumerable {
        /// <summary>
        /// Replaces the array with a new, empty one, so any items added before are dropped.
        /// </summary>
        public void Init(Type itemType) {
            this.itemType          = itemType;
            items = new TzConfigArray(itemType);
        }

        public T this[int index] {
            // Throws InvalidCastException if the stored element is not a T.
            get => (T)items[index];
            set => items[index] = value;
        }

        private Type         itemType = typeof(T);
        private TzConfigArray items   = new TzConfigArray(typeof(T));

        public virtual string Name {
            get {
                return "TzConfigItems";
            }
        }

        [TzConfigItem]
        public TzConfigArray Items => items;

        public int Count => items.Count;

        public void Add(T item) {
            items.Add(item);
        }

        /// <summary>
        /// Takes an untyped collection, so elements that are not T can enter and only fail later,
        /// when the indexer reads them.
        /// </summary>
        public void AddRange(ICollection items) {
            this.items.AddRange(items);
        }

        public bool Contains(T item) {
            return items.Contains(item);
        }

        public void Clear() {
            items.Clear();
        }

        /// <summary>
        /// Uses each element's IComparable. If elements cannot be compared, ArrayList throws
        /// InvalidOperationException.
        /// </summary>
        public void Sort() {
            items.Sort();
        }

        public void Sort(IComparer comparer) {
            items.Sort(comparer);
        }

        public IEnumerator GetEnumerator() {
            return items.GetEnumerator();
        }

        public Object[] ToArray() {
            return items.ToArray();
        }

        public void Remove(T item) {
            items.Remove(item);
        }

        public void RemoveAt(int index) {
            items.RemoveAt(index);
        }
    }
}

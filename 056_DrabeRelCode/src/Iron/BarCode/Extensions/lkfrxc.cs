/*
 * Holds a document's image objects as an observable list and keeps the lkfrzj engine in step when
 * items are removed. One constructor builds the items from an unmanaged array of object pointers,
 * wrapping each pointer in lkfrxu and then copying it into an lkfrxb; another copies the items of
 * an existing collection. Add stamps the collection's document id on an item. Remove tells the
 * engine, detaches the item and renumbers the items after it, and Clear sends its removals through
 * Remove. The list is written to and read from JSON under "Items".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class lkfrxc : ObservableCollection<lkfrxb>, lkfrxd, IDocumentImageObjectCollection<lkfrxb>, IEnumerable<lkfrxb>, System.Collections.IEnumerable, IList<lkfrxb>, ICollection<lkfrxb>, IJsonSerializable
    {
        private readonly lkfrzj engine;

        private readonly IDocumentId documentId;

        /// <summary>
        /// The setter appends each element of the incoming list through base.Add; it keeps the
        /// existing items and leaves each new item's DocumentId as it is.
        /// </summary>
        [JsonProperty("Items")]
        public IList<lkfrxb> pbtpri
        {
            get
            {
                return base.Items;
            }
            set
            {
                foreach (lkfrxb item in value)
                {
                    base.Add(item);
                }
            }
        }

        [JsonConstructor]
        internal lkfrxc()
        {
        }

        /// <summary>
        /// last_index is the number of pointer slots to copy; the collection keeps its owner and
        /// document id even when it ends up empty.
        /// </summary>
        internal lkfrxc(lkfrzj owner, IDocumentId ownerDocumentId, IntPtr object_ptr, int last_index, bool free = true)
        {
            engine = owner;
            documentId = ownerDocumentId;
            // A zero count or a null pointer returns before anything is read, and in that case
            // FreeBytes is never called.
            if (last_index == 0 || object_ptr == IntPtr.Zero)
            {
                return;
            }
            IntPtr[] pointers = new IntPtr[last_index];
            // The copy offset and the loop's start and step come from lookups, so those values
            // decide which slots become items.
            System.Runtime.InteropServices.Marshal.Copy(object_ptr, pointers, lkfscc.gvpath(1), last_index);
            for (int i = lkfscc.gvpath(1); i < last_index; i += lkfscc.gvpath(0))
            {
                // Each pointer is wrapped with the owning document id and given the engine before
                // the copy, so the lkfrxb copy constructor inherits both and the new item is
                // attached.
                lkfrxe imageObject = new lkfrxu(ownerDocumentId, pointers[i]);
                ((lkfrxk)imageObject).yrnavi = owner;
                lkfrxb item = new lkfrxb(imageObject);
                base.Add(item);
            }
            // The free argument lets the caller keep ownership of the pointer buffer; when it is
            // true, the buffer is released only after every pointer has been read.
            if (free)
            {
                PdfiumInterop.FreeBytes(object_ptr, lkfscc.gvpath(1));
            }
        }

        /// <summary>
        /// Items go through xjehfj rather than Add, so each keeps the DocumentId it already had
        /// instead of taking this collection's.
        /// </summary>
        internal lkfrxc(lkfrzj owner, IDocumentId ownerDocumentId, lkfrxd source)
        {
            engine = owner;
            documentId = ownerDocumentId;
            foreach (lkfrxb item in source)
            {
                xjehfj(item);
            }
        }

        /// <summary>
        /// XOR makes the hash independent of item order; an empty collection returns the seed, and
        /// two items with equal hashes cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            int seed = lkfscc.gvpath(1107);
            return this.Select(image => image.GetHashCode()).Aggregate(seed, (int total, int item) => total ^ item);
        }

        public string ToJson()
        {
            JsonSerializerSettings obj = new JsonSerializerSettings
            {
                Converters = {
            new lkfsad()
            },
                TypeNameHandling = (TypeNameHandling)lkfscc.gvpath(3),
                Formatting = (Formatting)lkfscc.gvpath(0)
            };
            JsonSerializerSettings settings = obj;
            return JsonConvert.SerializeObject(this, settings);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Only DocumentId is stamped; the item's engine is left as it was.
        /// </summary>
        public new void Add(lkfrxb item)
        {
            item.DocumentId = documentId;
            base.Add(item);
        }

        internal void xjehfj(lkfrxb item)
        {
            base.Add(item);
        }

        /// <summary>
        /// An index out of range throws from the indexer before the engine is called.
        /// </summary>
        public void RemoveAt(int index)
        {
            Remove(base[index]);
        }

        /// <summary>
        /// The engine call and the detaching happen before base.Remove, so they take effect even
        /// when the item is not in the list and false is returned.
        /// </summary>
        public new bool Remove(lkfrxb item)
        {
            engine?.RemoveImageObject(documentId, item);
            item.DocumentId = null;
            // The removed item is still in the list here but is never shifted, because its ObjNum
            // is not greater than itself. Later items drop by a lookup step, so their numbers
            // follow the removal.
            foreach (lkfrxb item2 in this)
            {
                if (item2.ObjNum > item.ObjNum)
                {
                    item2.ObjNum -= (uint)lkfscc.gvpath(0);
                }
            }
            return base.Remove(item);
        }

        /// <summary>
        /// Items beyond the lookup threshold are removed one by one through RemoveAt, each time
        /// notifying the engine and renumbering. Whatever remains is then dropped by base.Clear
        /// without any engine call.
        /// </summary>
        public new void Clear()
        {
            while (base.Count > lkfscc.gvpath(1))
            {
                RemoveAt(lkfscc.gvpath(1));
            }
            base.Clear();
        }

        /// <summary>
        /// Computed from a lookup on every read rather than stored.
        /// </summary>
        public bool IsReadOnly => lkfscc.gvpath(1) != 0;
    }
}

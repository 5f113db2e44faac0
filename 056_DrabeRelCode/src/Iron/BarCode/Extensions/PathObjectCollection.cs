/*
 * Holds the path objects of one PDF document as an observable list and mirrors removals into the
 * native document through the assembler. Items are built from a native array of object pointers,
 * copied from another path collection, or restored from JSON through SerializedItems. Add stamps
 * the collection's document id on an item, while AddExisting keeps the item's own id. Remove tells
 * the assembler, clears the item's id and shifts higher object numbers down by one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <inheritdoc />
    [JsonObject(MemberSerialization.OptIn)]
    internal class PathObjectCollection : ObservableCollection<PathObject>, dobuha, IronSoftware.hpk<PathObject>
    {
        /// <summary>
        /// Both fields stay null when the JSON constructor is used, so Remove then makes no native
        /// call and Add stamps a null id.
        /// </summary>
        private readonly dobujd _assembler;
        private readonly IronSoftware.hpb _documentId;

        /// <inheritdoc />
        [JsonProperty("Items")]
        public IList<PathObject> SerializedItems
        {
            get => Items;
            set
            {
                // Uses base.Add so deserialized items are appended with their stored state and no
                // DocumentId is stamped.
                foreach (PathObject item in value)
                {
                    base.Add(item);
                }
            }
        }
        [JsonConstructor]
        internal PathObjectCollection()
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="PathObjectCollection" /> class.
        /// </summary>
        /// <param name="assembler">The assembler.</param>
        /// <param name="documentId">The document identifier.</param>
        /// <param name="pointer">The pointer to the native object pointers.</param>
        /// <param name="count">The number of native objects.</param>
        /// <param name="freeBytes">if set to <c>true</c> [free bytes].</param>
        internal PathObjectCollection(dobujd assembler, IronSoftware.hpb documentId, IntPtr pointer, int count, bool freeBytes = true)
        {
            _assembler = assembler;
            _documentId = documentId;
            // An empty or missing array ends construction here, before FreeBytes is reached.
            if (count == 0 || pointer == IntPtr.Zero)
            {
                return;
            }

            IntPtr[] array = new IntPtr[count];
            // Copies count native object pointers into the managed array at the start index given
            // by dobuln.cqlxap(1).
            Marshal.Copy(pointer, array, dobuln.cqlxap(1), count);
            for (int num = dobuln.cqlxap(1); num < count; num += dobuln.cqlxap(0))
            {
                // Each pointer is read into a dobuht for this document and given the assembler.
                // The PathObject copy constructor then takes its values without calling
                // UpdatePathObject.
                dobuhb pathData = new dobuht(documentId, array[num]);
                pathData.yimwdz = assembler;
                PathObject item = new PathObject(pathData);
                base.Add(item);
            }


            // Frees the native pointer array only after all entries have been wrapped. Callers
            // that still own the array pass false.
            if (freeBytes)
            {
                PdfiumInterop.FreeBytes(pointer, dobuln.cqlxap(1));
            }
        }

        /// <inheritdoc />
        /// <param name="assembler"></param>
        /// <param name="documentId"></param>
        /// <param name="pathObjectCollection"></param>
        internal PathObjectCollection(dobujd assembler, IronSoftware.hpb documentId, IronSoftware.hpk<PathObject> pathObjectCollection)
        {
            _assembler = assembler;
            _documentId = documentId;
            // AddExisting keeps each item's DocumentId rather than stamping documentId, and the
            // items are shared with the source collection, not cloned.
            foreach (PathObject item in pathObjectCollection)
            {
                AddExisting(item);
            }
        }

        /// <summary>
        /// Seeds with a lookup value and XORs in each item's hash, so item order does not matter
        /// and two equal item hashes cancel. For example, hashes 12 and 10 XOR the seed with 6.
        /// </summary>
        public override int GetHashCode()
        {
            int num = dobuln.cqlxap(1089);
            foreach (int item2 in from item in this
                                  select item.GetHashCode())
            {
                num ^= item2;
            }

            return num;
        }

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <inheritdoc />
        /// <summary>
        /// Adds the specified item to the collection
        /// </summary>
        /// <param name="pathObject"></param>
        public void Add(PathObject pathObject)
        {
            // Binding the item to this document lets its later setters reach the assembler,
            // provided its yimwdz is also set.
            pathObject.DocumentId = _documentId;
            base.Add(pathObject);
        }

        internal void AddExisting(PathObject pathObject)
        {
            base.Add(pathObject);
        }

        /// <inheritdoc />
        public new void RemoveAt(int index) => Remove(Items[index]);

        /// <inheritdoc />
        public bool Remove(PathObject pathObject)
        {
            // The assembler is told first, while the item still holds its object number and
            // document id.
            _assembler?.RemovePathObject(_documentId, pathObject);
            pathObject.DocumentId = null;
            // Renumbers the items above the removed one: numbers 1, 2 and 3 with 2 removed leave 1
            // and 2.
            foreach (PathObject item in this)
            {
                if (item.ObjNum > pathObject.ObjNum)
                {
                    item.ObjNum--;
                }
            }

            // By the time this returns false for an item not in the list, the renumbering and the
            // assembler call have already happened.
            return base.Remove(pathObject);
        }

        /// <inheritdoc />
        public new void Clear()
        {
            while (Count > dobuln.cqlxap(1)) RemoveAt(dobuln.cqlxap(1));
            // Each earlier RemoveAt went through Remove and notified the assembler. base.Clear
            // then drops any remaining items without that notification.
            base.Clear();
        }

        /// <summary>
        /// Gets the JSON.
        /// </summary>
        public string ToJson()
        {
            // Unlike ImageObjectCollection.ToJson, no custom converter is added here. Type-name
            // handling and formatting come from dobuln.cqlxap lookups.
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.TypeNameHandling = (TypeNameHandling)dobuln.cqlxap(3);
            jsonSerializerSettings.Formatting = (Newtonsoft.Json.Formatting)dobuln.cqlxap(0);
            JsonSerializerSettings settings = jsonSerializerSettings;
            string result = JsonConvert.SerializeObject(this, settings);
            return result;
        }

        /// <inheritdoc />
        public bool IsReadOnly => true;
    }
}

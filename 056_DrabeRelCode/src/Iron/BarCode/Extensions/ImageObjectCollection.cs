/*
 * Holds the image objects of one PDF document as an observable list and keeps removals in step
 * with the native document through the assembler. Items come from a native array of object
 * pointers, from another image collection, or from JSON through SerializedItems. Add stamps this
 * collection's document id on an item, while AddExisting keeps the item's own id. Remove tells the
 * assembler, detaches the item and shifts higher object numbers down by one. The assembler and
 * document id are fixed at construction and stay null after JSON deserialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{



    /// <summary>
    /// PDF File object - Image collection
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class ImageObjectCollection : ObservableCollection<dobugw>, dobugy, IronSoftware.hpd<dobugw>
    {
        /// <summary>
        /// Null for instances made by the JSON constructor, in which case Remove skips the native
        /// call through the null-conditional operator.
        /// </summary>
        private readonly dobujd _assembler;
        private readonly IronSoftware.hpb _documentId;



        /// <summary>
        /// The embedded images in the PDF
        /// </summary>
        [JsonProperty("Items")]
        public IList<dobugw> SerializedItems
        {
            get => Items;
            set
            {
                // Appends through base.Add rather than Add, so deserialized items keep whatever
                // DocumentId they carry, and existing items are not cleared first.
                foreach (var item in value)
                {
                    base.Add(item);
                }
            }
        }



        [JsonConstructor]

        internal ImageObjectCollection()
        {
        }

        internal ImageObjectCollection(dobujd assembler, IronSoftware.hpb documentId, IntPtr pointer, int count, bool freeBytes = true)
        {
            _assembler = assembler;
            _documentId = documentId;
            // Nothing is read when there is no array, and this path returns before the FreeBytes
            // call is reached.
            if (count == 0 || pointer == IntPtr.Zero)
            {
                return;
            }

            IntPtr[] array = new IntPtr[count];
            // Copies count native pointers into the managed array, starting at the destination
            // index given by dobuln.cqlxap(1). The loop below walks the same range.
            Marshal.Copy(pointer, array, dobuln.cqlxap(1), count);
            for (int num = dobuln.cqlxap(1); num < count; num += dobuln.cqlxap(0))
            {
                // Each native pointer is wrapped in a dobuhp for this document and given the
                // assembler before the dobugw is built from it, so the item can reach the native
                // document later.
                dobugz imageData = new dobuhp(documentId, array[num]);
                imageData.yimwdz = assembler;
                dobugw item = new dobugw(imageData);
                base.Add(item);
            }


            // The native pointer array is released only after every pointer has been copied and
            // wrapped. Pass false when the caller still owns it.
            if (freeBytes)
            {
                PdfiumInterop.FreeBytes(pointer, dobuln.cqlxap(1));
            }
        }

        internal ImageObjectCollection(dobujd assembler, IronSoftware.hpb documentId, dobugy images)
        {
            _assembler = assembler;
            _documentId = documentId;
            // AddExisting keeps each item's own DocumentId instead of stamping the documentId
            // given here, and the same item references are shared with the source.
            foreach (dobugw item in images)
            {
                AddExisting(item);
            }
        }

        /// <summary>
        /// XORs every item hash into a seed, so item order does not change the result and an item
        /// present twice cancels itself out. For example, item hashes 6 and 3 XOR the seed with 5.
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

        /// <summary>
        /// Gets the JSON.
        /// </summary>
        public string ToJson()
        {
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                Converters = { new dobujp() },
                TypeNameHandling = (TypeNameHandling)dobuln.cqlxap(3),
                Formatting = (Newtonsoft.Json.Formatting)dobuln.cqlxap(0),
            };
            var result = JsonConvert.SerializeObject(this, jsonSerializerSettings);
            return result;
        }



        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Adds the specified item to the collection
        /// </summary>
        /// <param name="image"></param>
        public void Add(dobugw image)
        {
            // Stamping the id ties the item to this collection's document and replaces any id it
            // had.
            image.DocumentId = _documentId;
            base.Add(image);
        }

        internal void AddExisting(dobugw image)
        {
            base.Add(image);
        }

        public void RemoveAt(int index) => Remove(Items[index]);

        public bool Remove(dobugw image)
        {
            // The native object is removed first, while the item still carries its object number
            // and document id.
            _assembler?.RemoveImageObject(_documentId, image);
            image.DocumentId = null;
            // Closes the numbering gap: items numbered 3, 5 and 7 with 5 removed leave 3 and 6.
            // This renumbering and the assembler call both run even if base.Remove then finds the
            // item absent and returns false.
            foreach (dobugw item in this)
            {
                if (item.ObjNum > image.ObjNum)
                {
                    item.ObjNum--;
                }
            }

            return base.Remove(image);
        }

        /// <summary>
        /// Goes through RemoveAt one item at a time so each removal reaches the assembler and
        /// renumbers the rest. base.Clear then drops whatever the loop left without notifying the
        /// assembler.
        /// </summary>
        public new void Clear()
        {
            while (Count > dobuln.cqlxap(1)) RemoveAt(dobuln.cqlxap(1));
            base.Clear();
        }

        public bool IsReadOnly => true;
    }
}

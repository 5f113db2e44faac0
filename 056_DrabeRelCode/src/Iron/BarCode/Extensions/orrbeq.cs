/*
 * Keeps a live list of a page's image objects bound to one document client and document id. It is
 * filled either from a native array of image handles or by copying another collection, and it
 * hides Add, Remove, RemoveAt and Clear. Removal then tells the client, detaches the item and
 * renumbers the rest. Calls made through a Collection<orrbep> or ObservableCollection<orrbep>
 * reference reach the base methods instead, because these members hide rather than override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class orrbeq : ObservableCollection<orrbep>, orrber, IDocumentImageObjectCollection<orrbep>, IEnumerable<orrbep>, IEnumerable, IList<orrbep>, ICollection<orrbep>, IJsonSerializable
    {
        private readonly orrbhd documentClient;

        private readonly IDocumentId documentId;

        [JsonProperty("Items")]
        public IList<orrbep> bcevfi
        {
            get
            {
                return Items;
            }
            set
            {
                // Uses base.Add, so items read back from JSON keep whatever DocumentId they carry
                // and are not restamped.
                foreach (orrbep item in value)
                {
                    base.Add(item);
                }
            }
        }

        [JsonConstructor]
        internal orrbeq()
        {
        }

        internal orrbeq(orrbhd client, IDocumentId id, IntPtr handles, int count, bool freeHandles = true)
        {
            documentClient = client;
            documentId = id;
            // A zero count or a null pointer gives an empty collection, but the client and id are
            // still stored so later Add calls work.
            if (count == 0 || handles == IntPtr.Zero)
            {
                return;
            }
            IntPtr[] array = new IntPtr[count];
            Marshal.Copy(handles, array, orrbkn.jcomog(1), count);
            for (int i = orrbkn.jcomog(1); i < count; i += orrbkn.jcomog(2))
            {
                // Each native handle is wrapped in orrbfm, given the client, and then copied into
                // an orrbep. The copy therefore takes the client and change flag along with it.
                orrbes imageObject = new orrbfm(id, array[i]);
                imageObject.yvenux = client;
                orrbep item = new orrbep(imageObject);
                base.Add(item);
            }
            // The native buffer is released only after every handle has been copied into managed
            // objects. Pass false when the caller still owns it.
            if (freeHandles)
            {
                PdfiumInterop.FreeBytes(handles, orrbkn.jcomog(1));
            }
        }

        internal orrbeq(orrbhd client, IDocumentId id, orrber source)
        {
            documentClient = client;
            documentId = id;
            foreach (orrbep image in source)
            {
                // Goes through elllex, so copied images keep their own DocumentId instead of
                // taking this collection's id.
                elllex(image);
            }
        }

        public override int GetHashCode()
        {
            int num = orrbkn.jcomog(1124);
            // Combines item hashes with XOR, so the result ignores order, and two items with equal
            // hashes cancel each other out.
            foreach (int item in this.Select((image) => image.GetHashCode()))
            {
                num ^= item;
            }
            return num;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings
            {
                Converters =
                {
                    new orrbih()
                },
                TypeNameHandling = (TypeNameHandling)orrbkn.jcomog(4),
                Formatting = (Formatting)orrbkn.jcomog(2)
            });
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public new void Add(orrbep image)
        {
            // Stamps the collection's document id onto the image before storing it.
            image.DocumentId = documentId;
            base.Add(image);
        }

        internal void elllex(orrbep image)
        {
            base.Add(image);
        }

        public new void RemoveAt(int index)
        {
            Remove(base[index]);
        }

        public new bool Remove(orrbep image)
        {
            // The client call runs first, while the image still carries its DocumentId. Afterwards
            // the id is cleared so later setter calls on the image no longer reach the document.
            documentClient?.RemoveImageObject(documentId, image);
            image.DocumentId = null;
            foreach (orrbep item in this)
            {
                // Every item numbered above the removed one is shifted down by one jcomog(2) step,
                // keeping the numbering matched to the document after the deletion.
                if (item.ObjNum > image.ObjNum)
                {
                    item.ObjNum -= (uint)orrbkn.jcomog(2);
                }
            }
            return base.Remove(image);
        }

        public new void Clear()
        {
            // Removes items one at a time through RemoveAt, so the client hears about each one
            // before the final base.Clear empties whatever is left.
            while (base.Count > orrbkn.jcomog(1))
            {
                RemoveAt(orrbkn.jcomog(1));
            }
            base.Clear();
        }

        public bool IsReadOnly => orrbkn.jcomog(1) != 0;
    }
}

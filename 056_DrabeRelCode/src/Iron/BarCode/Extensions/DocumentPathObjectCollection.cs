/*
 * Keeps the path objects of one document in an observable list that is tied to a PDF client and a
 * document id. The native constructor reads an array of pointers, builds a cntiea from each,
 * attaches the client through xegrlb, wraps it in a cntidk and frees the array. The copy
 * constructor takes the items of another collection and keeps their ids. Removal first goes
 * through the client and then renumbers later items, so ObjNum values stay consecutive. Json.NET
 * uses the parameterless constructor and SerializedItems, which leaves pdfClient and documentId
 * unset.
 */
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Observable collection of path objects belonging to a single PDF document.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class DocumentPathObjectCollection : ObservableCollection<cntidk>, cntidh, IDocumentPathObjectCollection<cntidk>, IEnumerable<cntidk>, IEnumerable, IList<cntidk>, ICollection<cntidk>, IJsonSerializable
    {
        private readonly cntifl pdfClient;
        private readonly IDocumentId documentId;

        /// <summary>
        /// With opt-in serialization this is the only member written; the setter appends through
        /// base.Add, so restored items keep their DocumentId and trigger no client call.
        /// </summary>
        [JsonProperty("Items")]
        public IList<cntidk> SerializedItems
        {
            get
            {
                return Items;
            }
            set
            {
                foreach (cntidk item in value)
                {
                    base.Add(item);
                }
            }
        }

        [JsonConstructor]
        internal DocumentPathObjectCollection()
        {
        }

        internal DocumentPathObjectCollection(cntifl client, IDocumentId documentId, IntPtr pointers, int count, bool freePointers = true)
        {
            pdfClient = client;
            this.documentId = documentId;
            // Empty input returns before the free step, so the pointer array is not released in
            // that case.
            if (count == 0 || pointers == IntPtr.Zero)
            {
                return;
            }

            IntPtr[] itemPointers = new IntPtr[count];
            Marshal.Copy(pointers, itemPointers, 0, count);
            for (int i = 0; i < count; i++)
            {
                cntidi pathObject = new cntiea(documentId, itemPointers[i]);
                ((cntidm)pathObject).xegrlb = client;
                cntidk item = new cntidk(pathObject);
                base.Add(item);
            }

            if (freePointers)
            {
                PdfiumInterop.FreeBytes(pointers, 0);
            }
        }

        internal DocumentPathObjectCollection(cntifl client, IDocumentId documentId, IDocumentPathObjectCollection<cntidk> source)
        {
            pdfClient = client;
            this.documentId = documentId;
            // AddExisting keeps each item's own DocumentId instead of stamping this collection's
            // id.
            foreach (cntidk item in (IEnumerable<cntidk>)source)
            {
                AddExisting(item);
            }
        }

        public override int GetHashCode()
        {
            int hash = cntiik.hvdwhi(1109);
            foreach (int itemHash in ((IEnumerable<cntidk>)this).Select(item => item.GetHashCode()))
            {
                hash ^= itemHash;
            }
            return hash;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public new void Add(cntidk item)
        {
            // Items added through the public Add always receive this collection's document id.
            item.DocumentId = documentId;
            base.Add(item);
        }

        internal void AddExisting(cntidk item)
        {
            base.Add(item);
        }

        public new void RemoveAt(int index)
        {
            // Index-based removal goes through Remove, so the client call and renumbering happen
            // here too.
            Remove(base[index]);
        }

        public new bool Remove(cntidk item)
        {
            // Without a client, for example after deserialization, only the managed list changes.
            pdfClient?.RemovePathObject(documentId, item);
            item.DocumentId = null;
            // Example: removing ObjNum 2 from items numbered 1, 2, 3, 4 turns 3 into 2 and 4 into
            // 3; the removed item keeps 2 because it is not greater than itself.
            foreach (cntidk other in this)
            {
                if (other.ObjNum > item.ObjNum)
                {
                    other.ObjNum = other.ObjNum - 1;
                }
            }
            return base.Remove(item);
        }

        public new void Clear()
        {
            // Items are removed one by one from the front so that each goes through the client and
            // renumbering; base.Clear then only raises a reset on an empty list.
            while (Count > 0)
            {
                RemoveAt(0);
            }
            base.Clear();
        }

        public string ToJson()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = (TypeNameHandling)cntiik.hvdwhi(3),
                Formatting = Formatting.Indented
            };
            return JsonConvert.SerializeObject(this, settings);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
    }
}

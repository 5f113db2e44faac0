/*
 * Keeps an observable list of annotations tied to one PDF document handle. One constructor fills
 * it by wrapping each entry of a native array of text-object pointers, another copies an existing
 * heap, and the parameterless one serves JSON deserialization. Removing an entry also removes its
 * text object from the document and shifts down the object numbers of later entries. ToJson writes
 * the list indented, adding type names only where needed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;
using Newtonsoft.Json;
using IronSoftware.Pdfium.PdfForm;
using IronSoftware.Pdfium.PdfForm.Widgets;
using IronSoftware.Pdfium.PdfText;
using IronSoftware.Pdfium.PdfText.FilteredPageText;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class AnnotationHeap : ObservableCollection<Annotation>, IAnnotationHeap
    {
        private readonly PdfDocument _PdfDocument;
        private readonly IronSoftware.Pdfium.FPDF_DOCUMENT _DocumentId;

        /// <summary>
        /// Serialized under the name Items, so deserialization fills the heap through this setter;
        /// it appends with base.Add and leaves each entry's DocumentId as read from JSON.
        /// </summary>
        [JsonProperty("Items")]
        public IList<Annotation> Annotations
        {
            get => Items;
            set { foreach (var ann in value) base.Add(ann); }
        }

        [JsonConstructor]
        internal AnnotationHeap() {}
        internal AnnotationHeap(PdfDocument pdfDocument, IronSoftware.Pdfium.FPDF_DOCUMENT DocumentId, IntPtr TextObjects, int textLen, bool doFreeBytes = true)
        {
            this._PdfDocument = pdfDocument;
            this._DocumentId = DocumentId;
            // An empty or null native array gives an empty heap, and the early return also skips
            // freeing the array.
            if(textLen == 0 || TextObjects == IntPtr.Zero) return;
            IntPtr[] tempPointers = new IntPtr[textLen];
            Marshal.Copy(TextObjects, tempPointers, 0, textLen);

            for (int i = 0; i < textLen; ++i)
            {
                // Each text object is disposed at the end of its iteration, after the Annotation
                // has been built from it.
                using var textObject = new PdfTextObject(DocumentId, @tempPointers[i]);
                textObject.Document = pdfDocument;
                var textAnnot = new Annotation(textObject);
                base.Add(textAnnot);
            }

            if (doFreeBytes) PdfiumInterop.FreeBytes(TextObjects, 0);
        }

        internal AnnotationHeap(PdfDocument pdfDocument, IronSoftware.Pdfium.FPDF_DOCUMENT DocumentId, IAnnotationHeap annotations)
        {
            this._PdfDocument = pdfDocument;
            this._DocumentId = DocumentId;
            foreach (Annotation ann in annotations) UncheckedAdd(ann);
        }
        public override int GetHashCode()
        {
            // XOR of every entry's hash with a fixed seed, so order does not matter and equal
            // hashes cancel: entries hashing to 5 and 6 give 3425 ^ 5 ^ 6 = 3426.
            var ret = 3425;
            foreach (int hash in this.Select(ta => ta.GetHashCode()))
                ret = ret ^ hash;
            return ret;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            => GetEnumerator();
        public void Add(Annotation textObject)
        {
            // Stamps this heap's document handle on the entry; UncheckedAdd skips that and keeps
            // the entry's own handle.
            textObject.DocumentId = this._DocumentId;
            base.Add(textObject);
        }

        internal void UncheckedAdd(Annotation textObject) => base.Add(textObject);
        public void RemoveAt(int index) => Remove(this[index]);
        public bool Remove(Annotation annotation)
        {
            // Without a document, as after JSON deserialization, only the in-memory list changes.
            // Later entries are renumbered: removing ObjNum 2 from 1, 2, 3 turns 3 into 2.
            _PdfDocument?.RemoveTextObject(_DocumentId, annotation);
            annotation.DocumentId = null;
            foreach(var ann in this)
                if (ann.ObjNum > annotation.ObjNum)
                    ann.ObjNum--;

            return base.Remove(annotation);
        }

        public void Clear()
        {
            while (this.Count > 0) RemoveAt(0);
            base.Clear();
        }

        public string ToJson()
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };
            return JsonConvert.SerializeObject(this, settings);
        }

        public bool IsReadOnly => true;
    }
}

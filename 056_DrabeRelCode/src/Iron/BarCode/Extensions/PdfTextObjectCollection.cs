using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using global::IronSoftware;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Collections class for PdfTextObject
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	internal class PdfTextObjectCollection : ObservableCollection<PdfTextObject>, IPdfTextObjectCollection, IDocumentTextObjectCollection<PdfTextObject>, IJsonSerializable
	{
		private readonly PdfDocument _pdfDocument;
		private readonly IDocumentId _documentId;

		/// <summary>
		/// For JSON serialization
		/// </summary>
		[JsonProperty(nameof(Items))]
		public IList<PdfTextObject> ObjectList { get => Items; 
			set
			{
				foreach(var v in value)
				{
					base.Add(v);
				}
			}
		}

		/// <summary>
		/// For serialization
		/// </summary>
		[JsonConstructor]
		internal PdfTextObjectCollection()
		{

		}

		/// <summary>
		/// Reads count native pointers starting at firstObject. Zero count or a null pointer yields
		/// an empty collection without freeing anything.
		/// </summary>
		internal PdfTextObjectCollection(PdfDocument pdfDocument, IDocumentId documentId, IntPtr firstObject, int count, bool shouldFreeBytes = true)
		{
			_pdfDocument = pdfDocument;
			_documentId = documentId;
			if (count == 0 || firstObject == IntPtr.Zero)
				return;
			var objs = new IntPtr[count];
			Marshal.Copy(firstObject, objs, 0, count);
			for (int i = 0; i < count; i++)
			{
				// Each native wrapper is disposed right after its data is copied into a managed
				// PdfTextObject, so the collection never holds the native handle.
				using (var pdfPathObject = new PdfObject(documentId, objs[i]))
				{
					pdfPathObject.PdfDocument = pdfDocument;
					var someObj = new PdfTextObject((IPdfTextObject)pdfPathObject);
					base.Add(someObj);
				};
			}
			// Frees the pointer array only after every element has been copied; pass false when
			// the caller keeps ownership of that buffer.
			if (shouldFreeBytes)
				global::IronSoftware.Pdfium.PdfiumInterop.FreeBytes(firstObject, 0);
		}

		/// <summary>
		/// Uses AddDirect so each item keeps its existing DocumentId instead of being re-tagged
		/// with this collection's.
		/// </summary>
		internal PdfTextObjectCollection(PdfDocument pdfDocument, IDocumentId documentId, IPdfTextObjectCollection pdfTextObjects)
		{
			_pdfDocument = pdfDocument;
			_documentId = documentId;
			foreach (var paw in (IEnumerable<PdfTextObject>)pdfTextObjects)
			{
				AddDirect(paw);
			}
		}

		/// <summary>
		/// XOR of the item hashes, so the result ignores order, and two equal items cancel out.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 1082;
			foreach (int num2 in Enumerable.Select(this, (PdfTextObject o) => o.GetHashCode()))
			{
				num ^= num2;
			}
			return num;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Adds an pdf object to the end of the collection
		/// </summary>
		/// <param name="pdfObject"></param>
		public new void Add(PdfTextObject pdfObject)
		{
			// Adding through this method tags the item with the collection's document; base.Add
			// alone would leave its old id.
			pdfObject.DocumentId = _documentId;
			base.Add(pdfObject);
		}

		internal void AddDirect(PdfTextObject pdfObject)
		{
			base.Add(pdfObject);
		}

		/// <summary>
		/// Removes an object at a specific index from the collection.
		/// </summary>
		/// <param name="index"></param>
		public new void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		/// <summary>
		/// Remove an object from the pdf document.
		/// </summary>
		/// <param name="pdfObject"></param>
		/// <returns></returns>
		public new bool Remove(PdfTextObject pdfObject)
		{

			// Removes from the document first and detaches the item, so its later setters no
			// longer write back.
			_pdfDocument?.RemoveTextObject(_documentId, pdfObject);
			pdfObject.DocumentId = null;
			//update objNums of each item.
			foreach (var item in this)
			{
				if (item.ObjNum > pdfObject.ObjNum)
					item.ObjNum--;

			}
			return base.Remove(pdfObject);
		}

		/// <summary>
		/// Clear'll remove all the objects form the collection and the PDF document.
		/// </summary>
		public new void Clear()
		{
			//remove them from the Pdf Document
			while (Count > 0)
			{
				// Each pass goes through Remove so the document is updated and object numbers are
				// renumbered; the collection is empty when the loop ends.
				RemoveAt(0);
			}

			//finally clear the collection
			base.Clear();
		}

		/// <summary>
		/// Convert to json
		/// </summary>
		/// <returns></returns>
		public string ToJson()
		{
			var settings = new JsonSerializerSettings();
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.Formatting = Formatting.Indented;
			var serializeObjectSettings = settings;
			string serializeObject = JsonConvert.SerializeObject(this, serializeObjectSettings);

			return serializeObject;
		}
		public new bool IsReadOnly => false;
	}
}

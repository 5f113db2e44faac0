/*
 * Gives index-style access to one document's metadata by arbitrary key. Every read, write and
 * removal goes straight to the injected store with the stored document id, so nothing is cached
 * here.
 */
using System;
using System.ComponentModel;
using IronSoftware;
using Ninject;

namespace Iron.BarCode.Extensions
{
	internal class MetadataDictionary
	{
		private readonly IDocumentId documentId;

		private aieutx store;

		/// <summary>
		/// Filled by Ninject property injection after construction; all members below depend on it
		/// being set.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Inject]
		public aieutx Store
		{
			get
			{
				return store;
			}
			set
			{
				store = value;
			}
		}

		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MetadataDictionary(IDocumentId documentId)
		{
			if (documentId == null)
			{
				throw new ArgumentNullException(aieuwh.lnhjeq(61706), aieuwh.lnhjeq(61817));
			}
			this.documentId = documentId;
		}

		public string this[string key]
		{
			get
			{
				return Store.GetMetadata(documentId, key);
			}
			set
			{
				Store.SetMetadata(documentId, key, value);
			}
		}

		public void Set(string key, string value)
		{
			Store.SetMetadata(documentId, key, value);
		}

		/// <summary>
		/// Always returns true; the result of the store call is not read.
		/// </summary>
		public bool Remove(string key)
		{
			Store.RemoveMetadataKey(documentId, key);
			return true;
		}
	}
}

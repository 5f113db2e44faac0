/*
 * Exposes a document's standard metadata fields as properties, each of which reads or writes a
 * value through the injected store under a fixed key. It also offers bulk get and set, key listing
 * and key removal. Dates are stored as strings made by the aieutw converter and parsed back to
 * local time, and parse failures become DateTime.MinValue. Custom keys go through the
 * MetadataDictionary created for the same document id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IronSoftware;
using Ninject;

namespace Iron.BarCode.Extensions
{
	internal class DocumentMetadata
	{
		private readonly MetadataDictionary customProperties;

		private readonly IDocumentId documentId;

		private aieutx store;

		private readonly aieutw dateConverter = new aieutw();

		/// <summary>
		/// Set by Ninject property injection, not by the constructor; every accessor below calls
		/// through it, so it must be assigned before first use.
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
		public DocumentMetadata(IDocumentId documentId)
		{
			// A null id is rejected because every store call and the custom property dictionary
			// rely on it.
			if (documentId == null)
			{
				throw new ArgumentNullException(aieuwh.lnhjeq(61875), aieuwh.lnhjeq(61882));
			}
			this.documentId = documentId;
			customProperties = new MetadataDictionary(documentId);
		}

		public string Author
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(61825));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(61940), value);
			}
		}

		public DateTime CreationDate
		{
			get
			{
				return ReadDate(aieuwh.lnhjeq(61927));
			}
			set
			{
				// The converter turns the DateTime into the string form the store keeps; ReadDate
				// performs the reverse.
				string value2 = dateConverter.ihouup(value);
				Store.SetMetadata(documentId, aieuwh.lnhjeq(61908), value2);
			}
		}

		public DateTime ModifiedDate
		{
			get
			{
				return ReadDate(aieuwh.lnhjeq(61889));
			}
			set
			{
				string value2 = dateConverter.ihouup(value);
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65075), value2);
			}
		}

		public string Creator
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(65061));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65047), value);
			}
		}

		public MetadataDictionary CustomProperties
		{
			get
			{
				return customProperties;
			}
		}

		public string Keywords
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(65049));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65034), value);
			}
		}

		public string Producer
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(65147));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65132), value);
			}
		}

		public string Subject
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(65117));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65103), value);
			}
		}

		public string Title
		{
			get
			{
				return Store.GetMetadata(documentId, aieuwh.lnhjeq(65201));
			}
			set
			{
				Store.SetMetadata(documentId, aieuwh.lnhjeq(65189), value);
			}
		}

		/// <summary>
		/// A parsed value is converted with ToLocalTime before being returned. Any exception from
		/// parsing, such as a missing or malformed value, is logged with the key, raw value and
		/// document id. The date then reads as DateTime.MinValue instead of throwing.
		/// </summary>
		private DateTime ReadDate(string key)
		{
			string metadata = Store.GetMetadata(documentId, key);
			try
			{
				return dateConverter.ihouuq(metadata).ToLocalTime();
			}
			catch (Exception ex)
			{
				Logger.Log(string.Format(aieuwh.lnhjeq(65193), key, metadata, documentId), ex, ConsoleColor.DarkRed);
				return DateTime.MinValue;
			}
		}

		public List<string> GetKeys()
		{
			return Store.GetMetadataKeys(documentId);
		}

		public void RemoveKey(string key)
		{
			Store.RemoveMetadataKey(documentId, key);
		}

		public Dictionary<string, string> GetAll()
		{
			return Store.GetMetadataDict(documentId);
		}

		/// <summary>
		/// The whole dictionary is handed to the store in one call.
		/// </summary>
		public void SetAll(Dictionary<string, string> values)
		{
			Store.SetMetadataDict(documentId, values);
		}
	}
}

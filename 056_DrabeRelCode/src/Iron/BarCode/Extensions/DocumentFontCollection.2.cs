/*
 * Keeps the fonts of one document as an observable list. AddFont asks the store to create a font,
 * stamps the collection's document id onto it and appends it, which raises change notifications.
 * Find and the string indexer look fonts up by name.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
	internal class DocumentFontCollection : ObservableCollection<DocumentFont>
	{
		private readonly aieutx store;

		private readonly IDocumentId documentId;

		public DocumentFont this[string Name] => Find(Name);

		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentFontCollection(aieutx store, IDocumentId documentId)
		{
			this.store = store;
			this.documentId = documentId;
		}

		/// <summary>
		/// First tries a trimmed, case-insensitive exact name match. Only if none exists is the
		/// argument compiled as an unanchored regular expression, so "Ari" finds "Arial-Bold".
		/// Returns null when neither step matches.
		/// </summary>
		public DocumentFont Find(string nameOrPattern)
		{
			string nameOrRegex = nameOrPattern;
			DocumentFont font = base.Items.FirstOrDefault((DocumentFont candidate) => candidate.Name.Trim().ToLower() == nameOrRegex.Trim().ToLower());
			if (font == null)
			{
				Regex pattern = new Regex(nameOrRegex);
				font = base.Items.FirstOrDefault((DocumentFont candidate) => pattern.Match(candidate.Name).Success);
			}
			return font;
		}

		/// <summary>
		/// XORs every font's hash into a fixed seed, so the result ignores order, and two entries
		/// with the same hash cancel each other out.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 5555555;
			foreach (int item in (from font in this
				select font.GetHashCode()).ToList())
			{
				num ^= item;
			}
			return num;
		}

		internal void Append(DocumentFont font)
		{
			Add(font);
		}

		public DocumentFont AddFont(string fontName)
		{
			string a = aieutu.wlmgle(fontName);
			DocumentFont font = store.AddFont(documentId, a);
			// Stamping the id lets the font's own Embed and Unembed pass their DocumentId check.
			font.DocumentId = documentId;
			Append(font);
			return font;
		}

		public DocumentFont AddFont(byte[] fontData)
		{
			DocumentFont font = store.AddFont(documentId, fontData);
			// Keeps the bytes on the font so a later Embed call without arguments can use them.
			font.FontData = fontData;
			font.DocumentId = documentId;
			Append(font);
			return font;
		}
	}
}

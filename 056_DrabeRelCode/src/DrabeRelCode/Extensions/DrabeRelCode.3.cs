using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbprx : wbbpqj
	{
		public wbbprx()
		{
			this.xkxdxq.aybxwu("/Nums", "{}");
		}

		public wbbprx(wbbpqk iref) : base(iref)
		{
			this.xkxdxq.aybxwu("/Nums", "{:}");
		}

		private bool IsEmpty(wbbpqj element)
		{
			if (element.xkxdxq.Count == 0)
				return true;
			if (element.xkxdxq.Count == 1 && element.xkxdxq.ContainsKey("/Limits"))
				return true;
			return false;
		}

		/// <summary>Provides easy and efficient access to a kid.</summary>
		/// <typeparam name="T"></typeparam>
		private T GetKid<T>() where T : wbbprs, new()
		{
			wbbpqq item = this.xkxdxq["/Nums"];
			wbbpqc kids = item as wbbpqc;
			if (kids == null)
			{
				kids = new wbbpqc(this.neandf);
				if (item != null)
				{
					// Move the single item into the new array.
					kids.oonqsw.Add(item);
				}
				this.xkxdxq.aybxwv("/Nums", kids);
			}

			for (int i = 0; i < kids.oonqsw.Count; i++)
			{
				wbbpqq kid = kids.oonqsw[i];
				if (kid is T)
					return kid as T;
			}

			T newKid = new T();
			newKid.yvrnto = this.neandf;
			kids.oonqsw.Add(newKid);
			return newKid;
		}

		private static wbbpqj GetDictionary(wbbpqq kid)
		{
			wbbpvy reference = kid as wbbpvy;
			if (reference != null)
				return reference.taydsv as wbbpqj;
			return kid as wbbpqj;
		}

		/// <summary>Removes empty kids.</summary>
		private void RemoveEmptyKids()
		{
			wbbpqq item = this.xkxdxq["/Nums"];
			wbbpqc kids = item as wbbpqc;
			if (kids != null)
			{
				for (int idx = 0; idx < kids.oonqsw.Count; idx++)
				{
					wbbpqj kid = GetDictionary(kids.oonqsw[idx]);
					if (kid != null && IsEmpty(kid))
						kids.oonqsw.RemoveAt(idx--);
				}
				if (kids.oonqsw.Count == 1)
				{
					// Replace the array by its only item.
					this.xkxdxq["/Nums"] = kids.oonqsw[0];
					return;
				}
				if (kids.oonqsw.Count == 0)
					this.xkxdxq.Remove("/Nums");
				return;
			}

			wbbpqj single = GetDictionary(item);
			if (single != null && IsEmpty(single))
				this.xkxdxq.Remove("/Nums");
		}

		/// <summary>Replaces an array holding a single item by that item.</summary>
		private void UnwrapSingleKid()
		{
			wbbpqc kids = this.xkxdxq["/Kids"] as wbbpqc;
			if (kids != null && kids.oonqsw.Count == 1)
				this.xkxdxq["/Kids"] = kids.oonqsw[0];
		}

		internal static IEnumerable<wbbpqj> xkehss(wbbpqj.iownuy elements)
		{
			if (elements == null)
				yield break;

			wbbprb kids = elements.aybxwg(wbbqea.ivdtrb("", 61640));
			wbbpqc array = kids as wbbpqc;
			if (array != null)
			{
				foreach (wbbpqq pdfitem in array)
				{
					wbbpqj kid = GetDictionary(pdfitem);
					if (kid != null)
						yield return kid;
				}
			}
			else
			{
				wbbpqj kid = GetDictionary(kids);
				if (kid != null)
					yield return kid;
			}
		}

		internal override void xkehst()
		{
			UnwrapSingleKid();
			RemoveEmptyKids();

			foreach (wbbpqj kid in wbbprx.xkehss(this.xkxdxq))
				kid.xkehst();
		}

		public wbbprt wovgrc
		{
			get { return this.GetKid<wbbprt>(); }
		}

		public wbbprz wovgrd
		{
			get { return this.GetKid<wbbprz>(); }
		}

		/// <summary>
		/// Predefined keys of this dictionary.
		/// </summary>
		internal class ntcfnw : wbbppz
		{
			[wbbppn(wbbppm.sdgpno | wbbppm.sdgpnq)]
			public const string vvsero = "/A";

			/// <summary>
			/// (Optional) A PDF text string representing the content of the structure element, used for accessibility. If
			/// the element has no content, but still represents something (such as a bullet, book icon, image, or other
			/// object) in presentation, the ActualText entry can specify the removed artifact. For more information, see
			/// 14.9.4, "Replacement text," and 14.9.3, "Alternate descriptions."
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvsetx = "/ActualText";

			/// <summary>
			/// (Optional) A PDF text string representing the content of the element, used for accessibility. If no
			/// ActualText exists and the structure element has content without an obvious textual stand-in, the Alt entry
			/// should represent an equivalent for all its content, including descendants. For more information, see
			/// 14.9.3, "Alternate descriptions." An equivalent is as close to a perfect translation as possible to ensure a
			/// sufficient fidelity of meaning and functional context for a person unable to perceive the source content
			/// in its native form. In an image or formula, for example, the content that directly represents the image or
			/// formula elements, not the image or formula itself as a graphical object, should be replaced. The Alt value
			/// should render the same as the replaced elements, in place, without changing the meaning or loss of
			/// function. It is not necessary to repeat information represented in other structural attributes, such as expanding abbreviations,
			/// in ActualText or Alt.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvsety = "/Alt";

			[wbbppn(wbbppm.sdgpno | wbbppm.sdgpnq)]
			public const string vvserp = "/C";

			/// <summary>
			/// (Optional) A suggested accessibility attribute (see 14.8.5.3, "Expansion of abbreviations and acronyms")
			/// for expansion of abbreviations or acronyms.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvsetz = "/E";

			/// <summary>
			/// (Optional) A byte string designating the structure element identifier, which shall be unique within the
			/// structure hierarchy (see 14.7.4.2, "Structure element identifiers"). The ID string is encoded the same way
			/// as strings of text.
			/// </summary>
			[wbbppn(wbbppm.sdgpms | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvsesh = "/ID";

			[wbbppn(wbbppm.sdgpno | wbbppm.sdgpnq)]
			public const string vvseua = "/K";

			/// <summary>
			/// (Optional) The primary natural language of the structure element text and all its descendants, expressed
			/// as a language identifier as defined by RFC 3066, Tags for the Identification of Languages. If this entry is
			/// absent, but the language is specified in the StructTreeRoot dictionary (see Table 323 ), the language in
			/// the document catalog is assumed.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvseub = "/Lang";

			/// <summary>
			/// (Structure element dictionaries only; must be an indirect reference) The structure element containing this one.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmy | wbbppm.sdgpnr)]
			public const string vvseuc = "/P";

			/// <summary>
			/// (Optional; must be an indirect reference) The page object representing a page on which
			/// some or all of the content items designated by the K entry (see Table 323) shall be rendered.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvsetq = "/Pg";

			/// <summary>
			/// (Structure element dictionaries only; required; must be a direct object) The structure element type, a name
			/// object that identifies the nature of the structure element and its role within the document’s logical
			/// structure. It shall either be one of the standard structure types listed in 14.8.4, "Standard structure types,"
			/// or it shall be a name defined in the role map (see 14.7.3, "Mapping to standard structure types").
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnr)]
			public const string vvseud = "/S";

			/// <summary>
			/// (Optional) A text string representing a human-readable title for the structure element. A conforming
			/// reader may display this string as a caption for the element or to support bookmark links.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmu | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvseue = "/T";

			/// <summary>
			/// (Required) The type of PDF object that this dictionary describes.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnq, wxvvtz = "StructElem")]
			public const string vvserj = "/Type";
		}
	}

	internal sealed class wbbprz : wbbprs
	{
		internal wbbprz(wbbpqk dict) : base(dict)
		{
			this.ccvysp();
		}

		/// <summary>Initializes a new instance of the <see cref="wbbprz" /> class.</summary>
		public wbbprz()
		{
			this.ccvysp();
		}

		private void ccvysp()
		{
			this.xkxdxq.aybxwu("/S", "/Table");
		}

		/// <summary>
		/// Summarizes the keys defined for the table attributes.
		/// </summary>
		public class dmmntp : wbbprs.mosmhn
		{
			/// <summary>
			/// (Optional) The number of columns spanned by a table cell (see 14.8.5.4.1, “Cell models”), which shall be
			/// greater than zero. If omitted, the table cell only occupies a single column (see also 14.8.5.4.3, “Interaction
			/// with other attributes”).
			/// </summary>
			[wbbppn(wbbppm.sdgpmu | wbbppm.sdgpnq)]
			public const string vvseuk = "/ColSpan";

			/// <summary>
			/// (Optional) The number of rows spanned by a table cell (see 14.8.5.4.1, “Cell models”). If
			/// omitted, the spanning cell only covers its own row (see also 14.8.5.4.3, “Interaction with other attributes”).
			/// </summary>
			[wbbppn(wbbppm.sdgpmu | wbbppm.sdgpnq)]
			public const string vvseul = "/RowSpan";
		}
	}

	/// <summary>
	/// Optional structure element dictionary representing the tag tree that describes the logical structure of the document.
	/// <para>PDF 32000-1:2008, Table 322 — Entries in a structure tree root.</para>
	/// </summary>
	internal sealed class wbbpry : wbbpqj
	{
		/// <summary>Initializes a new instance of the <b>StructureTreeRoot</b> class.</summary>
		public wbbpry()
		{
			this.xkxdxq.aybxwu("/Nums", "{}");
		}

		/// <summary>Initializes a new instance of the <b>StructureTreeRoot</b> class.</summary>
		public wbbpry(wbbpqk iref) : base(iref)
		{
			this.xkxdxq.aybxwu("/Nums", "{:}");
		}

		/// <summary>
		/// Validates the document text structure (well, only a little).
		/// </summary>
		internal override void xkehst()
		{
			foreach (wbbpqj kid in wbbprx.xkehss(this.xkxdxq))
				kid.xkehst();
		}

		/// <summary>
		/// Summarizes the keys defined for the structure tree root dictionaries.
		/// </summary>
		internal class yicwwo : wbbppz
		{
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvseuf = "/ClassMap";

			[wbbppn(wbbppm.sdgpnq)]
			public const string vvseug = "/IDTree";

			[wbbppn(wbbppm.sdgpnh | wbbppm.sdgpni | wbbppm.sdgpnq)]
			public const string vvseua = "/K";

			/// <summary>
			/// (Required if any structure elements have content items; must be an indirect reference) A number tree used
			/// to find the parent structure element of a content item. The keys in the parent tree are the values of the
			/// StructParent and StructParents entries.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpms | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvseuh = "/ParentTree";

			/// <summary>
			/// (Optional) An integer greater than any key in the ParentTree number tree, used when adding new entries
			/// to the number tree.
			/// </summary>
			[wbbppn(wbbppm.sdgpmu | wbbppm.sdgpnq)]
			public const string vvseui = "/ParentTreeNextKey";

			/// <summary>
			/// (Optional) A dictionary that maps structure types used in the document to standard structure types, as
			/// described in 14.7.3, “Mapping to standard structure types.”
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpmy | wbbppm.sdgpnq)]
			public const string vvseuj = "/RoleMap";

			/// <summary>
			/// (Required; must be a direct object) For a structure tree root it shall be StructTreeRoot.
			/// </summary>
			[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnr, wxvvtz = "StructTreeRoot")]
			public const string vvserj = "/Type";
		}
	}
}

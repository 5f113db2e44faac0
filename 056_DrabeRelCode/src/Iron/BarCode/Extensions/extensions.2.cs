/*
 * Models document pages, fonts and a font list on top of a document API (cntifl) and native font
 * records. Page objects keep raw and converted width and height, and convert between them through
 * cntigj. Font objects copy to and from the whwxqg native struct, and hand embedding and
 * replacement to cntifl, keeping the object number that comes back. The observable font collection
 * adds fonts through that same API and finds them by name. A factory reads a native record and
 * picks one of three result types from its kind field.
 */
namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// A page holding raw and converted dimensions, page settings, an index and four freely
	/// settable margins.
	/// </summary>
	internal class cntihn : cntihm, IronSoftware.Abstractions.Absolute.IDocumentPage<cntigm>, IronSoftware.Abstractions.Pdf.IPageContainer
	{
		private double convertedHeight;
		private double convertedWidth;
		private double height;
		private cntihu pageSettings;
		private double width;
		private int pageIndex;
		private double marginLeft;
		private double marginRight;
		private double marginTop;
		private double marginBottom;
		public double Height
		{
			get
			{
				return height;
			}
			private set
			{
				height = value;
			}
		}
		public cntihu omagbj
		{
			get
			{
				return pageSettings;
			}
			private set
			{
				pageSettings = value;
			}
		}
		/// <summary>
		/// Converted height: returns the stored value only when it exceeds the cntiik.hvdwhl(8)
		/// threshold; otherwise it converts Height on every read, so a page built only from raw
		/// sizes still reports a converted size.
		/// </summary>
		public double omagbl
		{
			get
			{
				if (!(convertedHeight > cntiik.hvdwhl(8)))
				{
					return cntigj.qkwxtl(Height);
				}
				return convertedHeight;
			}
			private set
			{
				convertedHeight = value;
			}
		}
		/// <summary>
		/// Converted width follows the same fallback rule as the converted height, using Width.
		/// </summary>
		public double omagbk
		{
			get
			{
				if (!(convertedWidth > cntiik.hvdwhl(8)))
				{
					return cntigj.qkwxtl(Width);
				}
				return convertedWidth;
			}
			private set
			{
				convertedWidth = value;
			}
		}
		public double Width
		{
			get
			{
				return width;
			}
			private set
			{
				width = value;
			}
		}
		public int PageIndex
		{
			get
			{
				return pageIndex;
			}
			private set
			{
				pageIndex = value;
			}
		}
		public double MarginLeft
		{
			get
			{
				return marginLeft;
			}
			set
			{
				marginLeft = value;
			}
		}
		public double MarginRight
		{
			get
			{
				return marginRight;
			}
			set
			{
				marginRight = value;
			}
		}
		public double MarginTop
		{
			get
			{
				return marginTop;
			}
			set
			{
				marginTop = value;
			}
		}
		public double MarginBottom
		{
			get
			{
				return marginBottom;
			}
			set
			{
				marginBottom = value;
			}
		}
		public cntigm ObjectModel
		{
			get
			{
				throw new System.NotImplementedException(cntiij.hvdwhf(9219));
			}
		}
		public string omagbm
		{
			get
			{
				throw new System.NotImplementedException(cntiij.hvdwhf(9414));
			}
		}
		public cntiei omagbn
		{
			get
			{
				throw new System.NotImplementedException(cntiij.hvdwhf(9352));
			}
		}
		public IronSoftware.Abstractions.Pdf.IDocumentCharCollection omagbh
		{
			get
			{
				throw new System.NotImplementedException(cntiij.hvdwhf(10063));
			}
		}
		public cntiei omagbi
		{
			get
			{
				throw new System.NotImplementedException(cntiij.hvdwhf(10003));
			}
		}
		internal cntihn()
		{
		}
		/// <summary>
		/// Stores raw sizes only, so the converted properties are computed on demand. Width comes
		/// before height here, unlike the other constructors.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Browsable(false)]
		internal cntihn(int index, double pageWidth, double pageHeight, cntihu settings)
		{
			PageIndex = index;
			Height = pageHeight;
			Width = pageWidth;
			omagbj = settings;
		}
		/// <summary>
		/// Stores both raw and converted sizes as given; no conversion is done, so the caller keeps
		/// the two pairs consistent.
		/// </summary>
		internal cntihn(double pageHeight, double pageWidth, double convertedPageHeight, double convertedPageWidth, cntihu settings)
		{
			Height = pageHeight;
			Width = pageWidth;
			omagbl = convertedPageHeight;
			omagbk = convertedPageWidth;
			omagbj = settings;
		}
		/// <summary>
		/// Takes converted sizes and derives the raw ones with cntigj.qkwxtm. The converted fields
		/// must be assigned first, because the raw values are computed by reading them back.
		/// </summary>
		internal cntihn(double convertedPageHeight, double convertedPageWidth, cntihu settings)
		{
			omagbl = convertedPageHeight;
			omagbk = convertedPageWidth;
			Height = cntigj.qkwxtm(omagbl);
			Width = cntigj.qkwxtm(omagbk);
			omagbj = settings;
		}
		/// <summary>
		/// Same derivation as the three-argument converted constructor, and also records the page
		/// index.
		/// </summary>
		internal cntihn(double convertedPageHeight, double convertedPageWidth, cntihu settings, int index)
		{
			omagbl = convertedPageHeight;
			omagbk = convertedPageWidth;
			Height = cntigj.qkwxtm(omagbl);
			Width = cntigj.qkwxtm(omagbk);
			omagbj = settings;
			PageIndex = index;
		}
		public void ibdbki(double x, double y, double areaWidth, double areaHeight, cntihs anchor = cntihs.camyow)
		{
			throw new System.NotImplementedException(cntiij.hvdwhf(10192));
		}
		public void ibdbkj(double x, double y, cntihs anchor = cntihs.camyow)
		{
			throw new System.NotImplementedException(cntiij.hvdwhf(10128));
		}
		public void ibdbkk(double x, double y, double areaWidth, double areaHeight)
		{
			throw new System.NotImplementedException(cntiij.hvdwhf(9808));
		}
	}
}
namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// A font within a document: identity (DocumentId and ObjNum), name, kind, flags and optional
	/// raw font bytes, with embedding and replacement handled by cntifl.
	/// </summary>
	internal class cntihq : IronSoftware.Abstractions.Pdf.IDocumentFontObject, IronSoftware.Abstractions.IFont, IronSoftware.Abstractions.IDocumentObject, IronSoftware.Abstractions.Pdf.IPdfDocumentObject
	{
		/// <summary>
		/// Native layout of a font record, used to read fonts from and write fonts to unmanaged
		/// memory. The name is held as an unmanaged string pointer made by StringMarshaler.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal struct whwxqg
		{
			public uint lnwiik;
			public int lnwiil;
			public int lnwiim;
			public nint lnwiin;
			public int lnwiio;
			public uint lnwiip;
			public whwxqg()
			{
				lnwiik = (uint)cntiik.hvdwhi(1);
				lnwiil = cntiik.hvdwhi(1);
				lnwiim = cntiik.hvdwhi(1);
				lnwiin = System.IntPtr.Zero;
				lnwiio = cntiik.hvdwhi(1);
				lnwiip = (uint)cntiik.hvdwhi(1);
			}
			public whwxqg(uint objNum, bool isEmbedded, bool secondaryFlag, string name, cntihp fontKind, uint fontFlags)
			{
				lnwiik = objNum;
				// Each boolean becomes an integer by comparing its 0 or 1 with a cntiik constant;
				// on reading, Convert.ToBoolean treats any nonzero value as true.
				lnwiil = (uint)(isEmbedded ? 1 : 0) > (uint)cntiik.hvdwhi(1) ? 1 : 0;
				lnwiim = (uint)(secondaryFlag ? 1 : 0) > (uint)cntiik.hvdwhi(1) ? 1 : 0;
				// This allocates an unmanaged string that the struct now points to; whwxqh.Dispose
				// frees it.
				lnwiin = IronSoftware.Pdfium.StringMarshaler.StringToPointer(name);
				lnwiio = (int)fontKind;
				lnwiip = fontFlags;
			}
			public whwxqg(cntihq font)
			{
				lnwiik = font.ObjNum;
				lnwiil = (uint)(font.IsEmbedded ? 1 : 0) > (uint)cntiik.hvdwhi(1) ? 1 : 0;
				lnwiim = (uint)(font.qvvlgv ? 1 : 0) > (uint)cntiik.hvdwhi(1) ? 1 : 0;
				lnwiin = IronSoftware.Pdfium.StringMarshaler.StringToPointer(font.Name);
				lnwiio = (int)font.qvvlgw;
				lnwiip = font.qvvlgx;
			}
		}
		/// <summary>
		/// Owns an unmanaged buffer that holds a whwxqg, and frees both the buffer and the name
		/// string it points to.
		/// </summary>
		internal class whwxqh : System.IDisposable
		{
			private nint pointer = System.IntPtr.Zero;
			public nint bkwtsf
			{
				get
				{
					return pointer;
				}
				internal set
				{
					pointer = value;
				}
			}
			public whwxqh(nint handle)
			{
				bkwtsf = handle;
			}
			~whwxqh()
			{
				Dispose();
				System.GC.SuppressFinalize(this);
			}
			public void Dispose()
			{
				// After the first call the pointer is zero, so calling Dispose again, for example
				// from the finalizer, frees nothing twice.
				if (bkwtsf != System.IntPtr.Zero)
				{
					// The name string must be freed before the buffer, because its pointer is read
					// out of the buffer.
					System.Runtime.InteropServices.Marshal.FreeHGlobal(((whwxqg)System.Runtime.InteropServices.Marshal.PtrToStructure(bkwtsf, typeof(whwxqg))).lnwiin);
					System.Runtime.InteropServices.Marshal.FreeHGlobal(bkwtsf);
					bkwtsf = System.IntPtr.Zero;
				}
			}
		}
		private readonly cntifl documentApi;
		private IronSoftware.Abstractions.Pdf.IDocumentId documentId;
		private uint objNum;
		private byte[] fontData;
		private float fontSize = cntiik.hvdwhk(18);
		private bool isEmbedded;
		private bool secondaryFlag;
		private string name;
		private cntihp fontKind;
		private uint fontFlags;
		private uint pageIndex;
		public IronSoftware.Abstractions.Pdf.IDocumentId DocumentId
		{
			get
			{
				return documentId;
			}
			set
			{
				documentId = value;
			}
		}
		public uint ObjNum
		{
			get
			{
				return objNum;
			}
			set
			{
				objNum = value;
			}
		}
		public byte[] FontData
		{
			get
			{
				return fontData;
			}
			set
			{
				fontData = value;
			}
		}
		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}
		public bool IsEmbedded
		{
			get
			{
				return isEmbedded;
			}
			private set
			{
				isEmbedded = value;
			}
		}
		public bool qvvlgv
		{
			get
			{
				return secondaryFlag;
			}
			private set
			{
				secondaryFlag = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public cntihp qvvlgw
		{
			get
			{
				return fontKind;
			}
			private set
			{
				fontKind = value;
			}
		}
		public uint qvvlgx
		{
			get
			{
				return fontFlags;
			}
			private set
			{
				fontFlags = value;
			}
		}
		public uint PageIndex
		{
			get
			{
				return pageIndex;
			}
			set
			{
				pageIndex = value;
			}
		}
		/// <summary>
		/// Converting to FontTypes parses Name and throws when Name is null.
		/// </summary>
		public static implicit operator IronSoftware.Drawing.FontTypes(cntihq src)
		{
			if (src.Name == null)
			{
				throw new System.InvalidOperationException(cntiij.hvdwhf(9749));
			}
			return IronSoftware.Drawing.FontTypes.FromString(src.Name);
		}
		/// <summary>
		/// True only if the name is a key in the cntifh.pwuttj table; it is not resolved first.
		/// </summary>
		public static bool fncjwu(string fontName)
		{
			return cntifh.pwuttj.ContainsKey(fontName);
		}
		public static implicit operator cntihq(IronSoftware.Drawing.FontTypes src)
		{
			return new cntihq(src);
		}
		/// <summary>
		/// The name is resolved through cntifh.nosytg; a null result, meaning no match, throws
		/// ArgumentException and leaves no font built.
		/// </summary>
		public cntihq(string fontName)
		{
			string resolvedName = cntifh.nosytg(fontName);
			if (resolvedName == null)
			{
				throw new System.ArgumentException(cntiij.hvdwhf(9937));
			}
			Name = resolvedName;
		}
		/// <summary>
		/// Maps the family to a name, then goes through the same resolution as the string
		/// constructor.
		/// </summary>
		public cntihq(cntiho family)
			: this(cntifh.nosyth(family))
		{
		}
		public cntihq(IronSoftware.Drawing.FontTypes fontType)
			: this(((IronSoftware.Drawing.Extensions.Enumeration)fontType).Name)
		{
		}
		/// <summary>
		/// Copies the native record at the pointer into managed fields, including the name string;
		/// the native memory is left as it was.
		/// </summary>
		internal cntihq(cntifl api, IronSoftware.Abstractions.Pdf.IDocumentId id, nint nativeFont)
		{
			documentApi = api;
			DocumentId = id;
			whwxqg native = System.Runtime.InteropServices.Marshal.PtrToStructure<whwxqg>(nativeFont);
			ObjNum = native.lnwiik;
			IsEmbedded = System.Convert.ToBoolean(native.lnwiil);
			qvvlgv = System.Convert.ToBoolean(native.lnwiim);
			Name = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.lnwiin);
			qvvlgw = (cntihp)native.lnwiio;
			qvvlgx = native.lnwiip;
		}
		internal cntihq(cntifl api, IronSoftware.Abstractions.Pdf.IDocumentId id, ref whwxqg nativeFont)
		{
			documentApi = api;
			DocumentId = id;
			ObjNum = nativeFont.lnwiik;
			IsEmbedded = System.Convert.ToBoolean(nativeFont.lnwiil);
			qvvlgv = System.Convert.ToBoolean(nativeFont.lnwiim);
			Name = IronSoftware.Pdfium.StringMarshaler.PointerToString(nativeFont.lnwiin);
			qvvlgw = (cntihp)nativeFont.lnwiio;
			qvvlgx = nativeFont.lnwiip;
		}
		/// <summary>
		/// Builds a font directly from the given values, with no name resolution.
		/// </summary>
		public cntihq(cntifl api, IronSoftware.Abstractions.Pdf.IDocumentId id, uint number, bool embedded, bool flag, string fontName, cntihp kind, uint flags = 0u)
		{
			documentApi = api;
			DocumentId = id;
			ObjNum = number;
			IsEmbedded = embedded;
			qvvlgv = flag;
			Name = fontName;
			qvvlgw = kind;
			qvvlgx = flags;
		}
		/// <summary>
		/// Needs a valid DocumentId. Passed bytes replace FontData first; with no bytes, the stored
		/// FontData is used. IsEmbedded changes only when EmbedFont reports success.
		/// </summary>
		public void fncjwv(byte[] data = null)
		{
			if (DocumentId == null || !DocumentId.IsValid)
			{
				throw new System.Exception(cntiij.hvdwhf(14657));
			}
			if (data != null)
			{
				FontData = data;
			}
			if (FontData == null || FontData.Length < cntiik.hvdwhi(0))
			{
				throw new System.Exception(cntiij.hvdwhf(14647));
			}
			if (documentApi.EmbedFont(DocumentId, ObjNum, FontData, qvvlgw))
			{
				IsEmbedded = cntiik.hvdwhi(0) != 0;
			}
		}
		/// <summary>
		/// Needs a valid DocumentId; it asks the API to unembed this font, then updates IsEmbedded.
		/// </summary>
		public void fncjww()
		{
			if (DocumentId == null || !DocumentId.IsValid)
			{
				throw new System.Exception(cntiij.hvdwhf(14739));
			}
			documentApi.UnEmbedFont(DocumentId, this);
			IsEmbedded = cntiik.hvdwhi(1) != 0;
		}
		/// <summary>
		/// The API returns a new object number for the replaced font, and it overwrites ObjNum so
		/// later calls point at the new object. Returns this so calls can be chained.
		/// </summary>
		public cntihq fncjwx(string fontName)
		{
			string text = cntifh.nosytg(fontName);
			ObjNum = documentApi.ReplaceFont(DocumentId, ObjNum, text);
			Name = text;
			return this;
		}
		/// <summary>
		/// Replaces the font with raw bytes, passing a font kind cast from a cntiik constant, then
		/// keeps the bytes in FontData.
		/// </summary>
		public cntihq fncjwy(byte[] data)
		{
			ObjNum = documentApi.ReplaceFont(DocumentId, ObjNum, data, (cntihp)cntiik.hvdwhi(10));
			FontData = data;
			return this;
		}
		/// <summary>
		/// The slots in the argument array are indexed with cntiik values, so the placeholders in
		/// the format string must use those same positions.
		/// </summary>
		public override string ToString()
		{
			string format = cntiij.hvdwhf(14409);
			object[] array = new object[cntiik.hvdwhi(72)];
			array[cntiik.hvdwhi(1)] = ObjNum;
			array[cntiik.hvdwhi(0)] = IsEmbedded;
			array[cntiik.hvdwhi(2)] = qvvlgv;
			array[cntiik.hvdwhi(4)] = Name;
			array[cntiik.hvdwhi(3)] = qvvlgw;
			array[cntiik.hvdwhi(10)] = qvvlgx;
			return string.Format(format, array);
		}
		internal whwxqg fncjwz()
		{
			return new whwxqg(this);
		}
		/// <summary>
		/// Allocates an unmanaged whwxqg for this font and wraps it. If the copy fails, the error
		/// is only logged and the wrapper is still returned. Disposing the wrapper frees the buffer
		/// and the name string.
		/// </summary>
		internal static whwxqh fncjxa(cntihq font)
		{
			nint buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<whwxqg>());
			whwxqg structure = font.fncjwz();
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(structure, buffer, cntiik.hvdwhi(1) != 0);
			}
			catch (System.Exception ex)
			{
				IronSoftware.Logger.Log(string.Format(cntiij.hvdwhf(14575), ex), (System.ConsoleColor)cntiik.hvdwhi(72));
			}
			return new whwxqh(buffer);
		}
	}
}
namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Fonts of one document in an observable list, so adding a font raises collection change
	/// notifications.
	/// </summary>
	internal class cntihr : System.Collections.ObjectModel.ObservableCollection<cntihq>
	{
		private readonly cntifl documentApi;
		private readonly IronSoftware.Abstractions.Pdf.IDocumentId documentId;
		/// <summary>
		/// String indexer: looks a font up by name with the filter flag set by a cntiik constant.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("qgpplm")]
		public cntihq this[string name]
		{
			get
			{
				return smxgve(name, cntiik.hvdwhi(1) != 0);
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal cntihr(cntifl api, IronSoftware.Abstractions.Pdf.IDocumentId id)
		{
			documentApi = api;
			documentId = id;
		}
		/// <summary>
		/// Returns the first font whose trimmed, lower-cased name equals the trimmed, lower-cased
		/// query, or else the first font whose name matches the query as a regex, or else null. For
		/// example, "arial" finds "Arial " in the first pass; "Arial" with only "Arial-Bold"
		/// present fails that pass and then matches as a regex.
		/// </summary>
		public cntihq smxgve(string fontName, bool filtered = false)
		{
			// When filtered, only fonts whose qvvlgv flag, read as 0 or 1, equals the cntiik value
			// are searched.
			System.Collections.Generic.IEnumerable<cntihq> enumerable = (filtered ? System.Linq.Enumerable.Where(base.Items, font => (font.qvvlgv ? 1 : 0) == cntiik.hvdwhi(1)) : base.Items);
			// The query is used as a regular expression, so characters such as "+" or "(" carry
			// regex meaning, and an invalid pattern makes the Regex constructor throw
			// ArgumentException.
			cntihq obj = System.Linq.Enumerable.FirstOrDefault(enumerable, font => font.Name.Trim().ToLower() == fontName.Trim().ToLower()) ?? System.Linq.Enumerable.FirstOrDefault(enumerable, font => new System.Text.RegularExpressions.Regex(fontName).Match(font.Name).Success);
			return obj;
		}
		/// <summary>
		/// Starts from a cntiik seed and XORs in each font's hash. Order does not change the
		/// result, and the same font appearing twice cancels itself out.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = cntiik.hvdwhi(1109);
			System.Collections.Generic.IEnumerable<int> enumerable = System.Linq.Enumerable.Select(this, font => font.GetHashCode());
			foreach (int item in enumerable)
			{
				hash ^= item;
			}
			return hash;
		}
		internal void smxgvf(cntihq font)
		{
			Add(font);
		}
		/// <summary>
		/// The name is resolved first, the API creates the font, and the font is stamped with this
		/// collection's DocumentId before it is added.
		/// </summary>
		public cntihq smxgvg(string fontName)
		{
			string resolvedName = cntifh.nosytg(fontName);
			cntihq font = documentApi.AddFont(documentId, resolvedName);
			font.DocumentId = documentId;
			smxgvf(font);
			return font;
		}
		/// <summary>
		/// Adds a font from raw bytes; it keeps those bytes on the new font so later embedding can
		/// reuse them.
		/// </summary>
		public cntihq smxgvh(byte[] fontData)
		{
			cntihq font = documentApi.AddFont(documentId, fontData);
			font.FontData = fontData;
			font.DocumentId = documentId;
			smxgvf(font);
			return font;
		}
	}
}
namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// A record exposing five numbers, two styles, parent and owner links, and settable state,
	/// link, texts and count.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.Bindable(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class cntihz : cntihx
	{
		private readonly int firstNumber;
		private readonly int secondNumber;
		private readonly int thirdNumber;
		private readonly int fourthNumber;
		private readonly int fifthNumber;
		private readonly cntihy primaryStyle;
		private cntihw state;
		private readonly cntihx parent;
		private cntihx next;
		private string firstText;
		private string secondText;
		private int count;
		private readonly cntihx owner;
		private readonly cntihy secondaryStyle;
		private string thirdText;
		private string fourthText;
		public int ytawsh
		{
			get
			{
				return firstNumber;
			}
		}
		public int ytawsi
		{
			get
			{
				return secondNumber;
			}
		}
		public int ytawsj
		{
			get
			{
				return thirdNumber;
			}
		}
		public int ytawsk
		{
			get
			{
				return fourthNumber;
			}
		}
		public int ytawsl
		{
			get
			{
				return fifthNumber;
			}
		}
		public cntihy ytawsm
		{
			get
			{
				return primaryStyle;
			}
		}
		public cntihw ytawsn
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
		public cntihx ytawso
		{
			get
			{
				return parent;
			}
		}
		public cntihx ytawsp
		{
			get
			{
				return next;
			}
			set
			{
				next = value;
			}
		}
		public string ytawsq
		{
			get
			{
				return firstText;
			}
			set
			{
				firstText = value;
			}
		}
		public string ytawsr
		{
			get
			{
				return secondText;
			}
			set
			{
				secondText = value;
			}
		}
		public int ytawss
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}
		public cntihx ytawst
		{
			get
			{
				return owner;
			}
		}
		public cntihy ytawsu
		{
			get
			{
				return secondaryStyle;
			}
		}
		public string ytawsv
		{
			get
			{
				return thirdText;
			}
			set
			{
				thirdText = value;
			}
		}
		public string ytawsw
		{
			get
			{
				return fourthText;
			}
			set
			{
				fourthText = value;
			}
		}
		public cntihx ngkkrv(string text, int index)
		{
			throw new System.NotImplementedException();
		}
		public cntihx ngkkrw(string text, int index)
		{
			throw new System.NotImplementedException();
		}
		public cntihz()
		{
		}
		/// <summary>
		/// Maps fixed input codes to negative results by offset from 85. For example, 85 gives -12,
		/// 89 gives -2 and 105 gives -60; any value not listed, such as 87 or 84, gives -1.
		/// </summary>
		internal static int ngkkru(int value)
		{
			int num = value;
			int result = default(int);
			switch (num - 85)
			{
			default:
				result = -1;
				break;
			case 4:
				result = -2;
				break;
			case 12:
				result = -3;
				break;
			case 10:
				result = -9;
				break;
			case 1:
				result = -14;
				break;
			case 6:
				result = -16;
				break;
			case 0:
				result = -12;
				break;
			case 7:
				result = -4;
				break;
			case 5:
				result = -61;
				break;
			case 11:
				result = -64;
				break;
			case 3:
				result = -59;
				break;
			case 20:
				result = -60;
				break;
			case 17:
				result = -7;
				break;
			case 13:
				result = -5;
				break;
			}
			return result;
		}
	}
}
namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Builds one of three result types from a native cntiid record.
	/// </summary>
	internal class cntiib
	{
		/// <summary>
		/// Copies the record from unmanaged memory, then selects the type as jrfegq does.
		/// </summary>
		public static cntiic jrfegp(nint pointer)
		{
			cntiid native = System.Runtime.InteropServices.Marshal.PtrToStructure<cntiid>(pointer);
			return jrfegq(native);
		}
		public static cntiic jrfegq(cntiid native)
		{
			cntiic result;
			cntiia kind = (cntiia)native.jjahwf;
			// The kind field, offset by cntiik.hvdwhi(0), picks cntiie, cntiif or cntiig; each is
			// built from the same record.
			switch ((int)kind - cntiik.hvdwhi(0))
			{
			case 0:
				result = new cntiie(native);
				break;
			case 1:
				result = new cntiif(native);
				break;
			case 2:
				result = new cntiig(native);
				break;
			// Any other kind throws NotImplementedException, so a new native kind needs a case
			// added here.
			default:
				throw new System.NotImplementedException();
			}
			return result;
		}
	}
}

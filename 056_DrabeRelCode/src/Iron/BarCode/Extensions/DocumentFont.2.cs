/*
 * Wraps one font of a document held by the store (aieutx). A font is built either from a name,
 * normalized by aieutu.wlmgle, or from a NativeFont record read from unmanaged memory. It is then
 * embedded, unembedded or replaced through the store, keyed by DocumentId and ObjNum. ToNative and
 * ToHandle go the other way: they pack the font into a NativeFont in unmanaged memory, and
 * NativeFontHandle releases that block and its name string on Dispose. Implicit conversions move
 * between DocumentFont and FontTypes by name.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Drawing;
using IronSoftware.Drawing.Extensions;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
	internal class DocumentFont : IDocumentFontObject, IDocumentObject
	{
		private readonly aieutx store;

		private IDocumentId documentId;

		private uint objNum;

		private byte[] fontData;

		/// <summary>
		/// Defaults to 12 until set; no constructor here assigns it.
		/// </summary>
		private float fontSize = 12f;

		private bool isEmbedded;

		private string name;

		private aieuvn fontType;

		private uint flags;

		private uint pageIndex;

		public IDocumentId DocumentId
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

		public string Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}

		public aieuvn FontType
		{
			get
			{
				return fontType;
			}
			private set
			{
				fontType = value;
			}
		}

		public uint Flags
		{
			get
			{
				return flags;
			}
			private set
			{
				flags = value;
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
		/// Fonts built from a name alone have no store and no DocumentId, so Embed and Unembed
		/// throw until a DocumentId is assigned. A name for which aieutu.wlmgle returns null raises
		/// ArgumentException.
		/// </summary>
		public DocumentFont(string fontName)
		{
			string text = aieutu.wlmgle(fontName);
			if (text == null)
			{
				throw new ArgumentException(aieuwh.lnhjeq(64797));
			}
			Name = text;
		}

		public DocumentFont(aieuvm standardFont)
			: this(aieutu.wlmglf(standardFont))
		{
		}

		public DocumentFont(FontTypes fontType)
			: this(fontType.Name)
		{
		}

		/// <summary>
		/// Copies the record out of unmanaged memory with PtrToStructure and reads its fields. The
		/// pointer and the name string it refers to are only read here, not freed.
		/// </summary>
		internal DocumentFont(aieutx store, IDocumentId documentId, IntPtr nativePointer)
		{
			this.store = store;
			DocumentId = documentId;
			NativeFont nativeFont = Marshal.PtrToStructure<NativeFont>(nativePointer);
			ObjNum = nativeFont.ObjNum;
			// Any nonzero native value becomes true.
			IsEmbedded = Convert.ToBoolean(nativeFont.IsEmbedded);
			Name = StringMarshaler.PointerToString(nativeFont.NamePointer);
			FontType = (aieuvn)nativeFont.FontType;
			Flags = nativeFont.Flags;
		}

		/// <summary>
		/// Same mapping as the pointer overload, for a record that has already been marshalled into
		/// managed memory.
		/// </summary>
		internal DocumentFont(aieutx store, IDocumentId documentId, ref NativeFont nativeFont)
		{
			this.store = store;
			DocumentId = documentId;
			ObjNum = nativeFont.ObjNum;
			IsEmbedded = Convert.ToBoolean(nativeFont.IsEmbedded);
			Name = StringMarshaler.PointerToString(nativeFont.NamePointer);
			FontType = (aieuvn)nativeFont.FontType;
			Flags = nativeFont.Flags;
		}

		public DocumentFont(aieutx store, IDocumentId documentId, uint objNum, bool isEmbedded, string name, aieuvn fontType, uint flags = 0u)
		{
			this.store = store;
			DocumentId = documentId;
			ObjNum = objNum;
			IsEmbedded = isEmbedded;
			Name = name;
			FontType = fontType;
			Flags = flags;
		}

		/// <summary>
		/// Requires a valid DocumentId. A non-null argument replaces FontData first, so a later
		/// call with no argument reuses the last bytes. Null or empty data throws before the store
		/// is called. IsEmbedded is only set when the store reports success, so a false return
		/// leaves it unchanged.
		/// </summary>
		public void Embed(byte[] data = null)
		{
			if (DocumentId == null || !DocumentId.IsValid)
			{
				throw new Exception(aieuwh.lnhjeq(64941));
			}
			if (data != null)
			{
				FontData = data;
			}
			if (FontData == null || FontData.Length < 1)
			{
				throw new Exception(aieuwh.lnhjeq(64999));
			}
			if (store.EmbedFont(DocumentId, ObjNum, FontData, FontType))
			{
				IsEmbedded = true;
			}
		}

		public void Unembed()
		{
			if (DocumentId == null || !DocumentId.IsValid)
			{
				throw new Exception(aieuwh.lnhjeq(64049));
			}
			store.UnEmbedFont(DocumentId, this);
			// Set to false after the store call, without checking any result.
			IsEmbedded = false;
		}

		/// <summary>
		/// The store returns the object number of the replacement font, which overwrites ObjNum so
		/// later Embed and Unembed calls target the new object. The name is kept in its normalized
		/// form.
		/// </summary>
		public DocumentFont Replace(string fontName)
		{
			string text = aieutu.wlmgle(fontName);
			ObjNum = store.ReplaceFont(DocumentId, ObjNum, text);
			Name = text;
			return this;
		}

		public DocumentFont Replace(byte[] data)
		{
			// The replacement is passed with font type aieuvn.bjqixq, while this object's FontType
			// property keeps its previous value.
			ObjNum = store.ReplaceFont(DocumentId, ObjNum, data, aieuvn.bjqixq);
			FontData = data;
			return this;
		}

		public override string ToString()
		{
			return string.Format(aieuwh.lnhjeq(64011), ObjNum, IsEmbedded, Name, FontType, Flags);
		}

		internal NativeFont ToNative()
		{
			return new NativeFont(this);
		}

		/// <summary>
		/// Allocates a block sized for NativeFont and copies the struct into it. fDeleteOld is
		/// false because the fresh block holds no earlier struct whose pointers could be freed. A
		/// marshalling failure is only logged and the handle is still returned, so the caller
		/// disposes it in either case.
		/// </summary>
		internal static NativeFontHandle ToHandle(DocumentFont font)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeFont)));
			NativeFont structure = font.ToNative();
			try
			{
				Marshal.StructureToPtr(structure, intPtr, fDeleteOld: false);
			}
			catch (Exception ex)
			{
				Logger.Log(string.Format(aieuwh.lnhjeq(64189), ex), ConsoleColor.DarkYellow);
			}
			return new NativeFontHandle(intPtr);
		}

		/// <summary>
		/// Looks the font up by name through FontTypes.FromString; a font without a name throws
		/// InvalidOperationException.
		/// </summary>
		public static implicit operator FontTypes(DocumentFont src)
		{
			if (src.Name == null)
			{
				throw new InvalidOperationException(aieuwh.lnhjeq(64707));
			}
			return FontTypes.FromString(src.Name);
		}

		public static implicit operator DocumentFont(FontTypes src)
		{
			return new DocumentFont(src);
		}

		/// <summary>
		/// Field order and types make up the layout exchanged with native code, so reordering
		/// fields changes what native code reads. IsEmbedded is an int holding 1 or 0, and FontType
		/// holds the enum's integer value.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal struct NativeFont
		{
			public uint ObjNum;

			public int IsEmbedded;

			public IntPtr NamePointer;

			public int FontType;

			public uint Flags;

			public NativeFont(uint objNum, bool isEmbedded, string name, aieuvn fontType, uint flags)
			{
				ObjNum = objNum;
				IsEmbedded = isEmbedded ? 1 : 0;
				// The name pointer comes from StringMarshaler and is later released by
				// NativeFontHandle.Dispose with FreeHGlobal.
				NamePointer = StringMarshaler.StringToPointer(name);
				FontType = (int)fontType;
				Flags = flags;
			}

			public NativeFont(DocumentFont font)
			{
				ObjNum = font.ObjNum;
				IsEmbedded = font.IsEmbedded ? 1 : 0;
				NamePointer = StringMarshaler.StringToPointer(font.Name);
				FontType = (int)font.FontType;
				Flags = font.Flags;
			}
		}

		/// <summary>
		/// Owns the unmanaged block made by ToHandle together with the name string whose address it
		/// holds.
		/// </summary>
		internal class NativeFontHandle : IDisposable
		{
			private IntPtr pointer = IntPtr.Zero;

			public IntPtr Pointer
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

			public NativeFontHandle(IntPtr pointer)
			{
				Pointer = pointer;
			}

			~NativeFontHandle()
			{
				Dispose();
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Reads the struct back to find NamePointer, then frees the name before the block that
			/// holds its address. It zeroes Pointer afterwards, so a second call, including the one
			/// from the finalizer, does nothing.
			/// </summary>
			public void Dispose()
			{
				if (Pointer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(Marshal.PtrToStructure<NativeFont>(Pointer).NamePointer);
					Marshal.FreeHGlobal(Pointer);
					Pointer = IntPtr.Zero;
				}
			}
		}
	}
}

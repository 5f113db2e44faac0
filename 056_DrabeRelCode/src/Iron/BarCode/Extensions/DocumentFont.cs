/*
 * Describes one font in a PDF document, either as a standard font picked by name or as a font read
 * from a native Pdfium font record. Work on the real document (embedding, unembedding, replacing)
 * goes through _engine, using DocumentId and ObjNum to say which document and which font object
 * are meant. Only the constructors that take an engine set _engine, so a font built from a name
 * alone only carries a name. For native calls, ToPdfiumStruct copies the font into unmanaged
 * memory laid out as PdfiumFont and returns a FontHandle, which frees that memory on Dispose.
 */
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Drawing;
using Iron.Drawing.Internal;
using System;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class DocumentFont : IDocumentFontObject
    {
        /// <summary>
        /// Readonly and set only by the three engine constructors; every engine-backed method below
        /// calls through it.
        /// </summary>
        private readonly orrbhd _engine;
        private IDocumentId _documentId;
        private uint _objNum;
        private byte[] _fontData;
        private bool _isEmbedded;
        private bool _isBitmapFont;
        private string _name;
        private orrbjr _fontType;
        private uint _fontStart;
        private uint _pageIndex;
        /// <summary>
        /// Starts at 18 and is never passed to native code, because PdfiumFont has no size field.
        /// </summary>
        private float _fontSize = 18;

        /// <summary>
        /// Needs Name to be set; the name-based constructors always set it, while the engine
        /// constructors take whatever name they are given.
        /// </summary>
        public static implicit operator FontTypes(DocumentFont src)
        {
            if (src.Name == null)
            {
                throw new InvalidOperationException("Font.Name is null.");
            }
            else
            {
                return FontTypes.FromString(src.Name);
            }
        }

        /// <summary>
        /// Looks the name up directly as a key of orrbgz.rammbj, with none of the normalising that
        /// orrbgz.oxuhnk does in the constructor.
        /// </summary>
        public static bool IsStandardFont(string name)
        {
            return orrbgz.rammbj.ContainsKey(name);
        }

        /// <summary>
        /// Goes through the string constructor, so the same name check and the same exception
        /// apply.
        /// </summary>
        public static implicit operator DocumentFont(FontTypes src)
        {
            return new DocumentFont(src);
        }

        public IDocumentId DocumentId { get => _documentId; set => _documentId = value; }
        public uint ObjNum { get => _objNum; set => _objNum = value; }
        public byte[] FontData { get => _fontData; set => _fontData = value; }
        public float FontSize { get => _fontSize; set => _fontSize = value; }
        /// <summary>
        /// Only EmbedFont and UnEmbedFont change this after construction.
        /// </summary>
        public bool IsEmbedded { get => _isEmbedded; private set => _isEmbedded = value; }
        public bool IsBitmapFont { get => _isBitmapFont; private set => _isBitmapFont = value; }
        public string Name { get => _name; set => _name = value; }
        public orrbjr FontType { get => _fontType; private set => _fontType = value; }
        public uint FontStart { get => _fontStart; private set => _fontStart = value; }
        public uint PageIndex { get => _pageIndex; set => _pageIndex = value; }

        /// <summary>
        /// Stores the name returned by orrbgz.oxuhnk rather than the caller's text. A null result
        /// means the name is unsupported and raises ArgumentException before Name is set.
        /// </summary>
        public DocumentFont(string name)
        {
            string stdNameByName = orrbgz.oxuhnk(name);

            if (stdNameByName == null)
            {
                throw new ArgumentException(
                "Font family type provided is not supported. Please use a (case-insensitive) font name from this list: https://docs.example/csharp/pdf/docs-v2025.3/object-reference/api/IronPdf.FontTypes.html");
            }

            Name = stdNameByName;
        }

        /// <summary>
        /// orrbgz.oxuhnl turns the enum value into a name, which the string constructor then checks
        /// again.
        /// </summary>
        public DocumentFont(orrbjq standardFont) : this(
            orrbgz.oxuhnl(standardFont))
        { }

        public DocumentFont(FontTypes fontType) : this(fontType.Name)
        { }

        /// <summary>
        /// Copies a PdfiumFont out of unmanaged memory at fontPointer. The int flags become bools,
        /// with any nonzero value read as true.
        /// </summary>
        internal DocumentFont(orrbhd engine, IDocumentId documentId, IntPtr fontPointer)
        {
            _engine = engine;
            DocumentId = documentId;
            PdfiumFont es = Marshal.PtrToStructure<PdfiumFont>(fontPointer);

            ObjNum = es.ObjNum;
            IsEmbedded = Convert.ToBoolean(es.IsEmbedded);
            IsBitmapFont = Convert.ToBoolean(es.IsBitmapFont);

            Name = es.Name.PointerToString();

            FontType = (orrbjr)es.FontType;
            FontStart = es.FontStart;
        }

        /// <summary>
        /// Does the same as the pointer constructor but reads a struct already in managed memory,
        /// so nothing is marshalled.
        /// </summary>
        internal DocumentFont(orrbhd engine, IDocumentId documentId, ref PdfiumFont font)
        {
            _engine = engine;
            DocumentId = documentId;
            ObjNum = font.ObjNum;
            IsEmbedded = Convert.ToBoolean(font.IsEmbedded);
            IsBitmapFont = Convert.ToBoolean(font.IsBitmapFont);
            Name = font.Name.PointerToString();
            FontType = (orrbjr)font.FontType;
            FontStart = font.FontStart;
        }

        /// <summary>
        /// FontStart defaults to 0 when not given.
        /// </summary>
        public DocumentFont(orrbhd engine, IDocumentId documentId, uint objNum, bool isEmbedded, bool isBitmapFont, string name, orrbjr fontType, uint fontStart = 0)
        {
            _engine = engine;
            DocumentId = documentId;
            ObjNum = objNum;
            IsEmbedded = isEmbedded;
            IsBitmapFont = isBitmapFont;
            Name = name;
            FontType = fontType;
            FontStart = fontStart;
        }

        /// <summary>
        /// Steps run in order: check the document, take the new data if any, then require non-empty
        /// data. Passing null keeps earlier FontData, for example the bytes stored by
        /// DocumentFontCollection.AddFont(byte[]). IsEmbedded becomes true only when the engine
        /// returns true; a false return leaves it unchanged and throws nothing.
        /// </summary>
        public void EmbedFont(byte[] fontData = null)
        {
            if (DocumentId == null || DocumentId.IsValid == false)
            {
                throw new Exception(
                    $"cmddod{"Fatal Error: The DocumentId cannot be found or is invalid, please check that the font embedding call is using the correct document id.\r\nThis error is being thrown in the `EmbedFontToPage` call in `IronSoftware.Drawing.Extensions.DocumentFont.cs`"}");
            }

            if (fontData != null)
            {
                FontData = fontData;
            }

            if (FontData == null || FontData.Length == 0)
            {
                throw new Exception(
                    $"cmddod{"Fatal Error: The DocumentFont.FontData cannot be null.\r\nThis error is being thrown in the `EmbedFontToPage` call in `IronSoftware.Drawing.Internal.DocumentFont.cs` because there is no Font Data."}");
            }

            if (_engine.EmbedFont(DocumentId, ObjNum, FontData, FontType))
            {
                IsEmbedded = true;
            }
        }

        /// <summary>
        /// Passes the whole font object to the engine and clears IsEmbedded whatever the engine
        /// does.
        /// </summary>
        public void UnEmbedFont()
        {
            if (DocumentId == null || DocumentId.IsValid == false)
            {
                throw new Exception(
                    $"cmddod{"Fatal Error: The DocumentId cannot be found or is invalid, please check that the font embedding call is using the correct document id.\r\nThis error is being thrown in the `EmbedFontToPage` call in `IronSoftware.Drawing.Extensions.DocumentFont.cs`"}");
            }

            _engine.UnEmbedFont(DocumentId, this);
            IsEmbedded = false;
        }

        /// <summary>
        /// Checks the name the same way the constructor does. The engine returns the object number
        /// of the replacement font, which overwrites ObjNum, so later calls address the new object.
        /// Returns this so calls can be chained.
        /// </summary>
        public DocumentFont ReplaceFont(string name)
        {
            string a = orrbgz.oxuhnk(name);
            if (a == null)
            {
                throw new ArgumentException("Font family type provided is not supported.");
            }
            ObjNum = _engine.ReplaceFont(DocumentId, ObjNum, a);
            Name = a;
            return this;
        }

        /// <summary>
        /// Updates ObjNum and FontData but leaves Name as it was.
        /// </summary>
        public DocumentFont ReplaceFont(byte[] fontData)
        {
            ObjNum = _engine.ReplaceFont(DocumentId, ObjNum, fontData);
            FontData = fontData;
            return this;
        }

        public override string ToString()
        {
            return
                $"cmddod{"ObjNum = "}{ObjNum}{$"dbb"}{$"cmddod{"IsEmbedded = "}"}{IsEmbedded}{$"dbb"}{$"cmddod{"IsBitmapFont = "}"}{IsBitmapFont}{$"dbb"}{$"cmddod{"Name = "}"}{Name}{$"dbb"}{$"cmddod{"FontType = "}"}{FontType}{$"dbb"}{$"cmddod{"FontStart = "}"}{FontStart}";
        }

        /// <summary>
        /// The Name pointer in the result comes from StringToPointer, and FontHandle.Dispose frees
        /// it with Marshal.FreeHGlobal.
        /// </summary>
        internal PdfiumFont ToStruct()
        {
            return new PdfiumFont(this);
        }

        /// <summary>
        /// The caller owns the returned handle and should dispose it to free both the block and the
        /// name string. If StructureToPtr throws, the error is only logged and the handle is still
        /// returned.
        /// </summary>
        internal static FontHandle ToPdfiumStruct(DocumentFont font)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<PdfiumFont>());
            PdfiumFont structure = font.ToStruct();

            try
            {
                // fDeleteOld is false because the block has just been allocated and holds no
                // earlier structure to release.
                Marshal.StructureToPtr(structure, ptr, false);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(
                    $"yargjj{"Font.ToPdfiumStruct Error: "}{ex}", ConsoleColor.DarkYellow);
            }

            return new FontHandle(ptr);
        }

        /// <summary>
        /// C# structs use sequential layout by default, so the field order below is the layout
        /// marshalled to and from unmanaged memory. Reordering the fields changes what native code
        /// reads.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal struct PdfiumFont
        {
            public uint ObjNum;
            /// <summary>
            /// Uses 0/1 ints rather than bool to carry the flags across the native boundary.
            /// </summary>
            public int IsEmbedded;
            public int IsBitmapFont;
            public IntPtr Name;
            public int FontType;
            public uint FontStart;
            public PdfiumFont()
            {
                ObjNum = 0;
                IsEmbedded = 0;
                IsBitmapFont = 0;
                Name = IntPtr.Zero;
                FontType = 0;
                FontStart = 0;
            }

            public PdfiumFont(uint objNum, bool isEmbedded, bool isBitmapFont, string name, orrbjr fontType, uint fontStart)
            {
                ObjNum = objNum;
                IsEmbedded = isEmbedded ? 1 : 0;
                IsBitmapFont = isBitmapFont ? 1 : 0;
                Name = name.StringToPointer();
                FontType = (int)fontType;
                FontStart = fontStart;
            }

            public PdfiumFont(DocumentFont font)
            {
                ObjNum = font.ObjNum;
                IsEmbedded = font.IsEmbedded ? 1 : 0;
                IsBitmapFont = font.IsBitmapFont ? 1 : 0;
                Name = font.Name.StringToPointer();
                FontType = (int)font.FontType;
                FontStart = font.FontStart;
            }
        }

        /// <summary>
        /// Owns the unmanaged block made by ToPdfiumStruct, along with the name string it points
        /// to.
        /// </summary>
        internal class FontHandle : IDisposable
        {
            public IntPtr Pointer
            {
                get
                {
                    return _pointer;
                }

                internal set
                {
                    _pointer = value;
                }
            }
            private IntPtr _pointer = IntPtr.Zero;

            public FontHandle(IntPtr ptr)
            {
                Pointer = ptr;
            }

            /// <summary>
            /// Disposes on finalization so the unmanaged memory is released even when a caller
            /// never disposes the handle.
            /// </summary>
            ~FontHandle()
            {
                Dispose();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Reads the struct back to find the Name pointer and frees it before the block that
            /// holds it. Clearing Pointer makes a second call do nothing.
            /// </summary>
            public void Dispose()
            {
                if (Pointer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(
                        ((PdfiumFont)Marshal.PtrToStructure(Pointer, typeof(PdfiumFont))).Name);
                    Marshal.FreeHGlobal(Pointer);
                    Pointer = IntPtr.Zero;
                }
            }
        }
    }
}

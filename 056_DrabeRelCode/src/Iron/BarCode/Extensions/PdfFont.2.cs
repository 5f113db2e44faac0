/*
 * Represents one font, either standalone, built from a resolved name, or bound to a document
 * through a backend and an object number. Fonts built from a native structure, by pointer or by
 * reference, copy its object number, flags, type, name and embedded and subset state. Embed,
 * UnEmbed and ReplaceWith call the backend with DocumentId and ObjNum and then update the local
 * state. ToNative and AllocateNative go the other way, copying the font into unmanaged memory that
 * NativeFontHandle.Dispose releases together with the name string it points to.
 */
using System;

using System.ComponentModel;


using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

using IronSoftware;

using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class PdfFont : IronSoftware.hpa, IronSoftware.hpf
    {
        /// <summary>
        /// Only the backend-taking constructors set it. Fonts made from a name, a dobukr value or a
        /// FontTypes value have no backend, so Embed, UnEmbed and ReplaceWith need a font built by
        /// one of the other constructors.
        /// </summary>
        private readonly dobujd backend;

        /// <summary>
        /// Settable so that FontCollection can attach a font to its document after the backend
        /// creates it.
        /// </summary>
        private IronSoftware.hpb documentId;

        private uint objNum;

        private byte[] fontData;

        private bool isEmbedded;

        private bool isSubset;

        private string name;

        private dobuks fontType;

        private uint flags;

        private uint pageIndex;

        public static implicit operator IronSoftware.Drawing.FontTypes(PdfFont src)
        {
            // A font without a name cannot be mapped, so the conversion fails before
            // FontTypes.FromString receives null.
            if (src.Name == null)
            {
                throw new InvalidOperationException(dobulm.cqlxam(3977));
            }

            return IronSoftware.Drawing.FontTypes.FromString(src.Name);
        }

        /// <summary>
        /// Checks the key set of dobuja.lkjxkt with the name exactly as given, without the
        /// resolution that the constructors apply.
        /// </summary>
        public static bool IsKnownFont(string name) => dobuja.lkjxkt.ContainsKey(name);

        /// <summary>
        /// Goes through the FontTypes constructor, so the name is resolved the same way and an
        /// unresolvable name throws ArgumentException.
        /// </summary>
        public static implicit operator PdfFont(IronSoftware.Drawing.FontTypes src) => new PdfFont(src);

        /// <summary>
        /// 元書類情報
        /// </summary>
        public IronSoftware.hpb DocumentId { get => documentId; set => documentId = value; }

        /// <summary>
        /// オブジェクト番号。
        /// </summary>
        public uint ObjNum { get => objNum; set => objNum = value; }

        /// <summary>
        /// 埋め込みデータ。
        /// </summary>
        /// <remarks>
        /// The Data is Stored in this Object so that you can
        /// manually use the font specific operations if need be
        /// </remarks>
        public byte[] FontData { get => fontData; set => fontData = value; }

        /// <summary>
        /// フォントのサイズ。
        /// </summary>
        public float FontSize { get => fontSize; set => fontSize = value; }

        /// <summary>
        /// 埋め込み設定
        /// </summary>
        public bool IsEmbedded { get => isEmbedded; private set => isEmbedded = value; }

        /// <summary>
        /// サブセット設定
        /// </summary>
        public bool IsSubset
        { get => isSubset; private set => isSubset = value; }

        /// <summary>
        /// フォント名
        /// </summary>
        public string Name
        { get => name; private set => name = value; }

        /// <summary>
        /// フォントの種類
        /// </summary>
        public dobuks FontType
        { get => fontType; private set => fontType = value; }

        /// <summary>
        /// The raw value from the native structure or the constructor; this class passes it along
        /// without interpreting it.
        /// </summary>
        public uint Flags
        { get => flags; private set => flags = value; }

        /// <summary>
        /// 現在のページインデックス。
        /// </summary>
        public uint PageIndex { get => pageIndex; set => pageIndex = value; }

        /// <summary>
        /// Starts at dobuln.cqlxar(17); no constructor changes it, only the FontSize setter does.
        /// </summary>
        private float fontSize = dobuln.cqlxar(17);

        /// <summary>
        /// テキストまたはアウトライングに利用できるフォントオブジェクト。
        /// </summary>
        /// <param name="fontName">Font Name</param>
        public PdfFont(string fontName)
        {
            // A name that dobuja.ifiboh resolves to null is rejected. Otherwise the resolved form,
            // not the input, becomes Name.
            var resolvedName = dobuja.ifiboh(fontName);
            if (resolvedName == null)
            {
                throw new ArgumentException(dobulm.cqlxam(4043));
            }

            this.Name = resolvedName;
        }

        /// <summary>
        /// Turns the dobukr value into a name through dobuja.ifiboi and then applies the same
        /// resolution and null check.
        /// </summary>
        public PdfFont(dobukr font) : this(dobuja.ifiboi(font))
        {
        }

        public PdfFont(IronSoftware.Drawing.FontTypes font) : this(font.Name)
        {
        }

        internal PdfFont(dobujd backend, IronSoftware.hpb documentId, IntPtr fontPointer)
        {
            this.backend = backend;
            this.DocumentId = documentId;

            // Copies the native structure into a managed struct before reading it. The pointer
            // must address a valid NativeFontInfo, and it is not freed here.
            var info = Marshal.PtrToStructure<NativeFontInfo>(fontPointer);

            this.ObjNum = info.ObjNum;
            // The native ints become bools, so any nonzero value means true.
            this.IsEmbedded = Convert.ToBoolean(info.IsEmbedded);
            this.IsSubset = Convert.ToBoolean(info.IsSubset);
            this.Name = StringMarshaler.PointerToString(info.Name);
            this.FontType = (dobuks)info.FontType;
            this.Flags = info.Flags;
        }

        /// <summary>
        /// Same field mapping as the pointer constructor, but without the copy out of unmanaged
        /// memory.
        /// </summary>
        internal PdfFont(dobujd backend, IronSoftware.hpb documentId, ref NativeFontInfo info)
        {
            this.backend = backend;
            this.DocumentId = documentId;
            this.ObjNum = info.ObjNum;
            this.IsEmbedded = Convert.ToBoolean(info.IsEmbedded);
            this.IsSubset = Convert.ToBoolean(info.IsSubset);
            this.Name = StringMarshaler.PointerToString(info.Name);
            this.FontType = (dobuks)info.FontType;
            this.Flags = info.Flags;
        }

        /// <summary>
        /// Builds a document-bound font from explicit values; flags default to zero.
        /// </summary>
        public PdfFont(dobujd backend, IronSoftware.hpb documentId, uint objNum, bool isEmbedded, bool isSubset, string name, dobuks fontType, uint flags = 0)
        {
            this.backend = backend;
            this.DocumentId = documentId;
            this.ObjNum = objNum;
            this.IsEmbedded = isEmbedded;
            this.IsSubset = isSubset;
            this.Name = name;
            this.FontType = fontType;
            this.Flags = flags;
        }

        /// <summary>
        /// ドキュメントにフォントを埋め込みます。この操作は非可逆的であり、自動バックアップは行われません。
        /// </summary>
        /// <param name="data">フォントの元データ。</param>
        /// <exception cref="Exception">対象の文書が未定義または利用不能か、フォントデータがない場合に発動。</exception>
        public void Embed(byte[] data = null)
        {
            // The document must be set and report IsValid before any backend call is made.
            if (this.DocumentId == null || !this.DocumentId.IsValid)
            {
                throw new Exception(dobulm.cqlxam(3707));
            }

            // Passed bytes replace FontData. With null, bytes stored earlier are used instead, for
            // example those kept by FontCollection.AddFont.
            if (data != null)
            {
                this.FontData = data;
            }

            if (this.FontData == null || this.FontData.Length < dobuln.cqlxap(0))
            {
                throw new Exception(dobulm.cqlxam(3761));
            }

            // IsEmbedded changes only when the backend returns true; otherwise the font keeps its
            // state and no exception is raised.
            if (this.backend.EmbedFont(this.DocumentId, this.ObjNum, this.FontData, this.FontType))
            {
                this.IsEmbedded = dobuln.cqlxap(0) != 0;
            }
        }

        public void UnEmbed()
        {
            // The same document check as Embed, before the backend is called.
            if (this.DocumentId == null || !this.DocumentId.IsValid)
            {
                throw new Exception(dobulm.cqlxam(3815));
            }

            // The whole font object goes to the backend, and IsEmbedded is set after the call
            // without checking any result.
            this.backend.UnEmbedFont(this.DocumentId, this);
            this.IsEmbedded = dobuln.cqlxap(1) != 0;
        }

        public PdfFont ReplaceWith(string fontName)
        {
            var resolvedName = dobuja.ifiboh(fontName);
            // The backend returns the object number of the replacement, which becomes ObjNum so
            // that later calls address the new font object. Name then takes the resolved name.
            this.ObjNum = this.backend.ReplaceFont(this.DocumentId, this.ObjNum, resolvedName);
            this.Name = resolvedName;
            return this;
        }

        public PdfFont ReplaceWith(byte[] data)
        {
            // Replacing with bytes leaves Name unchanged. The font type sent is dobuln.cqlxap(47)
            // cast to dobuks, whatever FontType was before.
            this.ObjNum = this.backend.ReplaceFont(this.DocumentId, this.ObjNum, data, (dobuks)dobuln.cqlxap(47));
            this.FontData = data;
            return this;
        }

        public override string ToString()
        {
            // The array size and slots come from dobuln.cqlxap, and the format string refers to
            // the values by position.
            var args = new object[dobuln.cqlxap(46)];
            args[dobuln.cqlxap(1)] = this.ObjNum;
            args[dobuln.cqlxap(0)] = this.IsEmbedded;
            args[dobuln.cqlxap(2)] = this.IsSubset;
            args[dobuln.cqlxap(4)] = this.Name;
            args[dobuln.cqlxap(3)] = this.FontType;
            args[dobuln.cqlxap(47)] = this.Flags;

            return string.Format(dobulm.cqlxam(3805), args);
        }

        internal NativeFontInfo ToNative()
        {
            // The struct carries a name pointer made by StringMarshaler.StringToPointer, which
            // NativeFontHandle.Dispose later releases with FreeHGlobal.
            var info = new NativeFontInfo(this);
            return info;
        }

        internal static NativeFontHandle AllocateNative(PdfFont font)
        {
            // Free this memory only through NativeFontHandle, which uses FreeHGlobal.
            var pointer = Marshal.AllocHGlobal(Marshal.SizeOf<NativeFontInfo>());
            // Each call makes a fresh name pointer, which ends up stored inside the block.
            var info = font.ToNative();
            try
            {
                // The third argument tells StructureToPtr whether to free old contents in the
                // block first; here it is dobuln.cqlxap(1) != 0.
                Marshal.StructureToPtr(info, pointer, dobuln.cqlxap(1) != 0);
            }
            catch (Exception exception)
            {
                // A failed copy is only logged, and the handle is still returned for the allocated
                // block.
                Logger.Log(string.Format(dobulm.cqlxam(2371), exception), (ConsoleColor)dobuln.cqlxap(46));
            }

            // The block now belongs to the handle; disposing the handle frees both the block and
            // its name string.
            return new NativeFontHandle(pointer);
        }

        /// <summary>
        /// ネイティブ側のフォント構造体のC＃表現。
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal struct NativeFontInfo
        {
            /// <summary>
            /// The field order and types define the layout exchanged with native code, so they must
            /// stay in step with the native side.
            /// </summary>
            public uint ObjNum;
            public int IsEmbedded;
            public int IsSubset;
            /// <summary>
            /// NativeFontHandle.Dispose reads this pointer back and frees it before it frees the
            /// block.
            /// </summary>
            public IntPtr Name;
            public int FontType;
            public uint Flags;

            /// <summary>
            /// Every field except Name is set from dobuln.cqlxap(1), and Name starts as a zero
            /// pointer.
            /// </summary>
            public NativeFontInfo()
            {
                this.ObjNum = (uint)dobuln.cqlxap(1);
                this.IsEmbedded = dobuln.cqlxap(1);
                this.IsSubset = dobuln.cqlxap(1);
                this.Name = IntPtr.Zero;
                this.FontType = dobuln.cqlxap(1);
                this.Flags = (uint)dobuln.cqlxap(1);
            }

            public NativeFontInfo(uint objNum, bool isEmbedded, bool isSubset, string name, dobuks fontType, uint flags)
            {
                this.ObjNum = objNum;
                // The flag is 1 only when the bool, taken as 1 or 0, exceeds dobuln.cqlxap(1);
                // otherwise it is 0.
                this.IsEmbedded = (isEmbedded ? 1u : 0u) > (uint)dobuln.cqlxap(1) ? 1 : 0;
                this.IsSubset = (isSubset ? 1u : 0u) > (uint)dobuln.cqlxap(1) ? 1 : 0;
                this.Name = StringMarshaler.StringToPointer(name);
                this.FontType = (int)fontType;
                this.Flags = flags;
            }

            public NativeFontInfo(PdfFont font)
            {
                this.ObjNum = font.ObjNum;
                // Same conversion as the explicit-values constructor, with the values read from
                // the font.
                this.IsEmbedded = (font.IsEmbedded ? 1u : 0u) > (uint)dobuln.cqlxap(1) ? 1 : 0;
                this.IsSubset = (font.IsSubset ? 1u : 0u) > (uint)dobuln.cqlxap(1) ? 1 : 0;
                this.Name = StringMarshaler.StringToPointer(font.Name);
                this.FontType = (int)font.FontType;
                this.Flags = font.Flags;
            }
        }

        /// <summary>
        /// Owns one unmanaged NativeFontInfo block and the name string it points to, and frees both
        /// at most once.
        /// </summary>
        internal class NativeFontHandle : IDisposable
        {
            public IntPtr Pointer
            {
                get => pointer;
                internal set => pointer = value;
            }

            private IntPtr pointer = IntPtr.Zero;

            public NativeFontHandle(IntPtr pointer) => this.Pointer = pointer;

            /// <summary>
            /// The finalizer runs Dispose so the memory is released even when no one disposes the
            /// handle. Dispose itself does not suppress finalization, so after an explicit Dispose
            /// the finalizer still runs and finds Pointer already zero.
            /// </summary>
            ~NativeFontHandle()
            {
                this.Dispose();
                GC.SuppressFinalize(this);
            }

            public void Dispose()
            {
                // A zero pointer marks a handle that is already freed, so repeated calls do
                // nothing.
                if (this.Pointer != IntPtr.Zero)
                {
                    // The name pointer is read back out of the block first, because the block can
                    // no longer be read once it has been freed.
                    var structure = Marshal.PtrToStructure(this.Pointer, typeof(NativeFontInfo));
                    var namePointer = ((NativeFontInfo)structure).Name;
                    Marshal.FreeHGlobal(namePointer);

                    Marshal.FreeHGlobal(this.Pointer);
                    // Clearing the pointer makes any later Dispose or finalizer call a no-op.
                    this.Pointer = IntPtr.Zero;
                }
            }
        }
    }
}

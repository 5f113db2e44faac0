/*
 * Converts a PDF font between managed properties and the native PdfFontStruct layout used by the
 * Pdfium interop. Fonts come in through copy constructors from other font interfaces, or from
 * native data. In that case the strings, the embedded font program, descendant fonts and CID width
 * entries are copied into managed values. ToStruct and GetPointer go the other way: they allocate
 * unmanaged blocks for every string, array and child, and record them in _nativeStruct,
 * _childFonts and _cidWidthObjects. FreeNativeMemory walks that record, children included, to
 * release those blocks, so it must run after the build it is meant to undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Managed representation of a PDF font that can be marshaled to and from the native PDF engine.
    /// </summary>
    internal partial class PdfFont : IPdfFont, IFontInfoHolder, IDocumentObject, IDocumentFontObject, IJsonSerializable, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// True when the last GetPointer call wrote the struct into memory the caller supplied, and
        /// false when GetPointer allocated that memory itself.
        /// </summary>
        private bool _isExternalPointer;
        /// <summary>
        /// Copy of the struct from the most recent ToStruct call. FreeNativeMemory reads its
        /// pointers to know which blocks to release, so only blocks from the latest build are
        /// reachable through it.
        /// </summary>
        private PdfFontStruct _nativeStruct;
        /// <summary>
        /// Address that the latest GetPointer call wrote the struct to, whether allocated here or
        /// supplied by the caller.
        /// </summary>
        private IntPtr _pointer = IntPtr.Zero;
        /// <summary>
        /// Temporary wrappers built by ToStruct for each descendant font. They are kept so that
        /// FreeNativeMemory can release each child's own native blocks.
        /// </summary>
        private readonly List<PdfFont> _childFonts = new List<PdfFont>();
        /// <summary>
        /// Wrappers built by ToStruct for each CID width entry, kept for the same reason as
        /// _childFonts.
        /// </summary>
        private readonly List<PdfCidWidth> _cidWidthObjects = new List<PdfCidWidth>();

        /// <summary>
        /// Each conversion calls GetPointer with no target, so every use builds a fresh native
        /// struct and allocates a new block for it.
        /// </summary>
        public static implicit operator IntPtr(PdfFont settings)
        {
            return settings.GetPointer();
        }

        public PdfFontInfo FontInfo { get; set; }

        public uint ObjNum { get; set; }

        public IDocumentId DocumentId { get; set; }

        public byte[] FontData { get; }

        public float FontSize { get; set; }

        public bool IsEmbedded { get; }

        public bool IsSubset { get; }

        public int Type { get; }

        public bool IsSymbolic { get; }

        public float Ascent { get; }

        public float Descent { get; }

        public float CapHeight { get; }

        public int Flags { get; }

        public float BBoxLeft { get; }

        public float BBoxTop { get; }

        public float BBoxRight { get; }

        public float BBoxBottom { get; }

        public float ItalicAngle { get; }

        public float StemV { get; }

        public float XHeight { get; }

        public string FontStretch { get; }

        public string FontStyle { get; }

        public byte[] FontFileData { get; }

        public string EncodingName { get; }

        public string BaseEncodingName { get; }

        public string CharSet { get; }

        public string ToUnicode { get; }

        public string CmapName { get; }

        /// <summary>
        /// Starts as an empty list, so a font built by the parameterless or partial constructors
        /// still gives Count 0 rather than null.
        /// </summary>
        public IReadOnlyList<IPdfFont> DescendantFonts { get; } = new List<IPdfFont>();

        public IReadOnlyList<IPdfCidWidth> CidWidths { get; } = new List<IPdfCidWidth>();

        public int FirstChar { get; }

        public int LastChar { get; }

        public int[] Widths { get; }

        public int DefaultWidth { get; }

        public uint FontDescriptorObjNum { get; }

        public string BaseFont { get; }

        public string Subtype { get; }

        public string FontName { get; }

        public string FontFamily { get; }

        public string Registry { get; }

        public string Ordering { get; }

        public int Supplement { get; }

        public int WritingMode { get; }

        public string Name { get; }

        public uint PageIndex { get; set; }

        public bool IsVertical { get; }

        /// <summary>
        /// Copies only the document-object fields and the basic font fields. Metrics and names keep
        /// their defaults, and FontInfo stays null.
        /// </summary>
        internal PdfFont(IDocumentFontObject font)
        {
            DocumentId = ((IDocumentObject)font).DocumentId;
            ObjNum = ((IDocumentObject)font).ObjNum;
            FontData = font.FontData;
            IsEmbedded = font.IsEmbedded;
            Name = font.Name;
            PageIndex = ((IDocumentObject)font).PageIndex;
            FontSize = font.FontSize;
        }

        /// <summary>
        /// Full copy constructor, used by ToStruct to wrap each descendant font. Lists and arrays
        /// are taken from the source's getters as they are; nothing here clones them.
        /// </summary>
        internal PdfFont(IPdfFont font)
        {
            if (font == null)
            {
                // Both exception arguments come from StringTable lookups.
                throw new ArgumentNullException(StringTable.Get(61957), StringTable.Get(61967));
            }

            DocumentId = ((IDocumentObject)font).DocumentId;
            ObjNum = ((IDocumentObject)font).ObjNum;
            FontData = ((IDocumentFontObject)font).FontData;
            IsEmbedded = ((IDocumentFontObject)font).IsEmbedded;
            Name = ((IDocumentFontObject)font).Name;
            PageIndex = ((IDocumentObject)font).PageIndex;
            FontSize = ((IDocumentFontObject)font).FontSize;
            FontInfo = ((IFontInfoHolder)font).FontInfo;
            IsSubset = font.IsSubset;
            Type = font.Type;
            IsSymbolic = font.IsSymbolic;
            Ascent = font.Ascent;
            Descent = font.Descent;
            CapHeight = font.CapHeight;
            Flags = font.Flags;
            BBoxLeft = font.BBoxLeft;
            BBoxTop = font.BBoxTop;
            BBoxRight = font.BBoxRight;
            BBoxBottom = font.BBoxBottom;
            ItalicAngle = font.ItalicAngle;
            StemV = font.StemV;
            XHeight = font.XHeight;
            FontStretch = font.FontStretch;
            FontStyle = font.FontStyle;
            FontFileData = font.FontFileData;
            EncodingName = font.EncodingName;
            BaseEncodingName = font.BaseEncodingName;
            CharSet = font.CharSet;
            ToUnicode = font.ToUnicode;
            CmapName = font.CmapName;
            DescendantFonts = font.DescendantFonts;
            CidWidths = font.CidWidths;
            FirstChar = font.FirstChar;
            LastChar = font.LastChar;
            Widths = font.Widths;
            DefaultWidth = font.DefaultWidth;
            FontDescriptorObjNum = font.FontDescriptorObjNum;
            BaseFont = font.BaseFont;
            Subtype = font.Subtype;
            FontName = font.FontName;
            FontFamily = font.FontFamily;
            Registry = font.Registry;
            Ordering = font.Ordering;
            Supplement = font.Supplement;
            WritingMode = font.WritingMode;
            IsVertical = font.IsVertical;
        }

        /// <summary>
        /// Leaves every property at its default, with DescendantFonts and CidWidths as the empty
        /// lists from their initializers.
        /// </summary>
        internal PdfFont()
        {
        }

        /// <summary>
        /// Reads a native struct already passed by value. Unlike the pointer constructor, it never
        /// calls PdfiumInterop.FreeStruct, so freeing the source stays with the caller. Name is
        /// read with its length here, but Registry, Ordering and the other plain strings are read
        /// without one.
        /// </summary>
        internal PdfFont(IDocumentId documentId, PdfFontStruct data)
        {
            // The native struct carries no page, so PageIndex starts at 0 and can be set
            // afterwards through its setter.
            PageIndex = 0u;
            ObjNum = data.ObjNum;
            DocumentId = documentId;
            FontDescriptorObjNum = data.FontDescriptorObjNum;
            BaseFont = StringMarshaler.PointerToUtf8String(data.BaseFont, data.BaseFontLength);
            Subtype = StringMarshaler.PointerToUtf8String(data.Subtype, data.SubtypeLength);
            FontName = StringMarshaler.PointerToUtf8String(data.FontName, data.FontNameLength);
            FontFamily = StringMarshaler.PointerToUtf8String(data.FontFamily, data.FontFamilyLength);
            Registry = StringMarshaler.PointerToString(data.Registry);
            Ordering = StringMarshaler.PointerToString(data.Ordering);
            Supplement = data.Supplement;
            WritingMode = data.WritingMode;
            Name = StringMarshaler.PointerToString(data.Name, data.NameLength);
            IsEmbedded = data.IsEmbedded != 0;
            IsSubset = data.IsSubset != 0;
            Type = data.Type;
            IsSymbolic = data.IsSymbolic != 0;
            Ascent = data.Ascent;
            Descent = data.Descent;
            CapHeight = data.CapHeight;
            Flags = data.Flags;
            BBoxLeft = data.BBoxLeft;
            BBoxTop = data.BBoxTop;
            BBoxRight = data.BBoxRight;
            BBoxBottom = data.BBoxBottom;
            ItalicAngle = data.ItalicAngle;
            StemV = data.StemV;
            XHeight = data.XHeight;
            FontStretch = StringMarshaler.PointerToString(data.FontStretch);
            FontStyle = StringMarshaler.PointerToString(data.FontStyle);

            // The slots are tried in order FontFile, FontFile2, FontFile3, and the first slot with
            // a non-zero pointer and a positive length wins. This lets ToStruct's Type-based slot
            // choice read back into one FontFileData. If no slot qualifies, FontFileData stays
            // null.
            if (data.FontFileLength > 0 && data.FontFile != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFileLength];
                Marshal.Copy(data.FontFile, FontFileData, 0, data.FontFileLength);
            }
            else if (data.FontFile2Length > 0 && data.FontFile2 != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFile2Length];
                Marshal.Copy(data.FontFile2, FontFileData, 0, data.FontFile2Length);
            }
            else if (data.FontFile3Length > 0 && data.FontFile3 != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFile3Length];
                Marshal.Copy(data.FontFile3, FontFileData, 0, data.FontFile3Length);
            }

            EncodingName = StringMarshaler.PointerToString(data.EncodingName);
            BaseEncodingName = StringMarshaler.PointerToString(data.BaseEncodingName);
            CharSet = StringMarshaler.PointerToString(data.CharSet);
            ToUnicode = StringMarshaler.PointerToString(data.ToUnicode);
            CmapName = StringMarshaler.PointerToString(data.CmapName);

            // The native field is an array of DescendantFontCount pointers. Each pointer is read
            // through the pointer constructor with isChild true, so a descendant never triggers
            // FreeStruct on its own.
            if (data.DescendantFontCount > 0 && data.DescendantFonts != IntPtr.Zero)
            {
                var pointers = new IntPtr[data.DescendantFontCount];
                Marshal.Copy(data.DescendantFonts, pointers, 0, data.DescendantFontCount);
                var descendants = new List<IPdfFont>();
                for (int i = 0; i < data.DescendantFontCount; i++)
                {
                    var descendant = new PdfFont(documentId, pointers[i], true);
                    descendants.Add(descendant);
                }
                DescendantFonts = descendants;
            }
            else
            {
                DescendantFonts = new List<IPdfFont>();
            }

            var cidWidths = new List<PdfCidWidth>();
            if (data.CidWidthCount > 0 && data.CidWidths != IntPtr.Zero)
            {
                // The CID width entries lie back to back. Entry i starts at base + i * size; for
                // example, with a 16-byte struct, entry 2 starts 32 bytes past CidWidths.
                int size = Marshal.SizeOf<PdfCidWidthStruct>();
                for (int i = 0; i < data.CidWidthCount; i++)
                {
                    var address = new IntPtr(data.CidWidths.ToInt64() + i * size);
                    cidWidths.Add(new PdfCidWidth(documentId, address));
                }
            }
            CidWidths = cidWidths;

            FirstChar = data.FirstChar;
            LastChar = data.LastChar;
            // A zero count leaves Widths null here. The pointer constructor gives an empty array
            // instead, and ToStruct writes WidthCount 0 for both.
            if (data.WidthCount > 0)
            {
                Widths = new int[data.WidthCount];
                Marshal.Copy(data.Widths, Widths, 0, data.WidthCount);
            }
            else
            {
                Widths = null;
            }
            DefaultWidth = data.DefaultWidth;
            IsVertical = data.IsVertical != 0;
        }

        /// <summary>
        /// Reads a font from a native struct at pointer. A top-level read (isChild false) of a
        /// struct the native side owns then hands the pointer to PdfiumInterop.FreeStruct.
        /// </summary>
        internal PdfFont(IDocumentId documentId, IntPtr pointer, bool isChild = false)
        {
            // The struct is copied into managed memory first, but its string, file and array
            // fields still point into native memory. All of those are copied before FreeStruct
            // runs at the end.
            var data = Marshal.PtrToStructure<PdfFontStruct>(pointer);
            PageIndex = 0u;
            ObjNum = data.ObjNum;
            DocumentId = documentId;
            FontDescriptorObjNum = data.FontDescriptorObjNum;
            BaseFont = StringMarshaler.PointerToUtf8String(data.BaseFont, data.BaseFontLength);
            Subtype = StringMarshaler.PointerToUtf8String(data.Subtype, data.SubtypeLength);
            FontName = StringMarshaler.PointerToUtf8String(data.FontName, data.FontNameLength);
            FontFamily = StringMarshaler.PointerToUtf8String(data.FontFamily, data.FontFamilyLength);
            Registry = StringMarshaler.PointerToString(data.Registry);
            Ordering = StringMarshaler.PointerToString(data.Ordering);
            Supplement = data.Supplement;
            WritingMode = data.WritingMode;
            // Unlike the struct constructor, Name is read here without NameLength.
            Name = StringMarshaler.PointerToString(data.Name);
            IsEmbedded = data.IsEmbedded != 0;
            IsSubset = data.IsSubset != 0;
            Type = data.Type;
            IsSymbolic = data.IsSymbolic != 0;
            Ascent = data.Ascent;
            Descent = data.Descent;
            CapHeight = data.CapHeight;
            Flags = data.Flags;
            BBoxLeft = data.BBoxLeft;
            BBoxTop = data.BBoxTop;
            BBoxRight = data.BBoxRight;
            BBoxBottom = data.BBoxBottom;
            ItalicAngle = data.ItalicAngle;
            StemV = data.StemV;
            XHeight = data.XHeight;
            FontStretch = StringMarshaler.PointerToString(data.FontStretch);
            FontStyle = StringMarshaler.PointerToString(data.FontStyle);

            if (data.FontFileLength > 0 && data.FontFile != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFileLength];
                Marshal.Copy(data.FontFile, FontFileData, 0, data.FontFileLength);
            }
            else if (data.FontFile2Length > 0 && data.FontFile2 != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFile2Length];
                Marshal.Copy(data.FontFile2, FontFileData, 0, data.FontFile2Length);
            }
            else if (data.FontFile3Length > 0 && data.FontFile3 != IntPtr.Zero)
            {
                FontFileData = new byte[data.FontFile3Length];
                Marshal.Copy(data.FontFile3, FontFileData, 0, data.FontFile3Length);
            }

            EncodingName = StringMarshaler.PointerToString(data.EncodingName);
            BaseEncodingName = StringMarshaler.PointerToString(data.BaseEncodingName);
            CharSet = StringMarshaler.PointerToString(data.CharSet);
            ToUnicode = StringMarshaler.PointerToString(data.ToUnicode);
            CmapName = StringMarshaler.PointerToString(data.CmapName);

            if (data.DescendantFontCount > 0 && data.DescendantFonts != IntPtr.Zero)
            {
                var descendants = new List<IPdfFont>();
                var pointers = new IntPtr[data.DescendantFontCount];
                Marshal.Copy(data.DescendantFonts, pointers, 0, data.DescendantFontCount);
                for (int i = 0; i < data.DescendantFontCount; i++)
                {
                    var descendant = new PdfFont(documentId, pointers[i], true);
                    descendants.Add(descendant);
                }
                DescendantFonts = descendants;
            }
            else
            {
                DescendantFonts = new List<IPdfFont>();
            }

            var cidWidths = new List<PdfCidWidth>();
            if (data.CidWidthCount > 0 && data.CidWidths != IntPtr.Zero)
            {
                int size = Marshal.SizeOf<PdfCidWidthStruct>();
                for (int i = 0; i < data.CidWidthCount; i++)
                {
                    var address = new IntPtr(data.CidWidths.ToInt64() + i * size);
                    cidWidths.Add(new PdfCidWidth(documentId, address));
                }
            }
            CidWidths = cidWidths;

            FirstChar = data.FirstChar;
            LastChar = data.LastChar;
            // Widths is always an array here, empty when WidthCount is 0, so callers of this path
            // never see null.
            Widths = new int[data.WidthCount];
            if (data.WidthCount > 0)
            {
                Marshal.Copy(data.Widths, Widths, 0, data.WidthCount);
            }
            DefaultWidth = data.DefaultWidth;
            IsVertical = data.IsVertical != 0;

            // Memory built by ToStruct has OwnedByManaged set to 1, so reading it back does not
            // free it; that stays with FreeNativeMemory. Descendants skip this step because they
            // are read with isChild true.
            if (data.OwnedByManaged == 0 && !isChild)
            {
                PdfiumInterop.FreeStruct(out pointer, 7);
            }
        }

        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Builds the native structure, allocating unmanaged memory for its strings, font file and child data.
        /// </summary>
        public PdfFontStruct ToStruct()
        {
            // Starts from a zeroed struct, so any pointer not assigned below stays zero and
            // FreeAndClear later skips it.
            PdfFontStruct data = default;
            // OwnedByManaged 1 marks the blocks as managed-owned. FreeNativeMemory checks this
            // flag, and the pointer constructor checks it before deciding whether to call
            // FreeStruct.
            data.OwnedByManaged = 1;
            data.ObjNum = ObjNum;
            data.FontDescriptorObjNum = FontDescriptorObjNum;
            // Each string goes through StringMarshaler.StringToPointer, which also fills the
            // matching length field. FreeNativeMemory later releases each of these pointers with
            // FreeHGlobal.
            data.BaseFont = StringMarshaler.StringToPointer(BaseFont, out data.BaseFontLength);
            data.Subtype = StringMarshaler.StringToPointer(Subtype, out data.SubtypeLength);
            data.FontName = StringMarshaler.StringToPointer(FontName, out data.FontNameLength);
            data.FontFamily = StringMarshaler.StringToPointer(FontFamily, out data.FontFamilyLength);
            data.Registry = StringMarshaler.StringToPointer(Registry, out data.RegistryLength);
            data.Ordering = StringMarshaler.StringToPointer(Ordering, out data.OrderingLength);
            data.Supplement = Supplement;
            data.WritingMode = WritingMode;
            data.Name = StringMarshaler.StringToPointer(Name, out data.NameLength);
            data.IsEmbedded = IsEmbedded ? 1 : 0;
            data.IsSubset = IsSubset ? 1 : 0;
            data.Type = Type;
            data.IsSymbolic = IsSymbolic ? 1 : 0;
            data.Ascent = Ascent;
            data.Descent = Descent;
            data.CapHeight = CapHeight;
            data.Flags = Flags;
            data.BBoxLeft = BBoxLeft;
            data.BBoxTop = BBoxTop;
            data.BBoxRight = BBoxRight;
            data.BBoxBottom = BBoxBottom;
            data.ItalicAngle = ItalicAngle;
            data.StemV = StemV;
            data.XHeight = XHeight;
            data.FontStretch = StringMarshaler.StringToPointer(FontStretch, out data.FontStretchLength);
            data.FontStyle = StringMarshaler.StringToPointer(FontStyle, out data.FontStyleLength);
            // All three font file slots are zeroed first, so at most one of them is filled by the
            // switch below.
            data.FontFile = IntPtr.Zero;
            data.FontFileLength = 0;
            data.FontFile2 = IntPtr.Zero;
            data.FontFile2Length = 0;
            data.FontFile3 = IntPtr.Zero;
            data.FontFile3Length = 0;

            // The slot is chosen by Type: 1 goes to FontFile, 2 to FontFile2, and anything else to
            // FontFile3. For example, Type 2 with a 500-byte FontFileData gives a 500-byte block
            // in FontFile2 with FontFile2Length 500. Null or empty data leaves all slots zero.
            if (FontFileData != null && FontFileData.Length != 0)
            {
                switch (Type)
                {
                    case 1:
                        data.FontFileLength = FontFileData.Length;
                        data.FontFile = Marshal.AllocHGlobal(FontFileData.Length);
                        Marshal.Copy(FontFileData, 0, data.FontFile, FontFileData.Length);
                        break;
                    case 2:
                        data.FontFile2Length = FontFileData.Length;
                        data.FontFile2 = Marshal.AllocHGlobal(FontFileData.Length);
                        Marshal.Copy(FontFileData, 0, data.FontFile2, FontFileData.Length);
                        break;
                    default:
                        data.FontFile3Length = FontFileData.Length;
                        data.FontFile3 = Marshal.AllocHGlobal(FontFileData.Length);
                        Marshal.Copy(FontFileData, 0, data.FontFile3, FontFileData.Length);
                        break;
                }
            }

            data.EncodingName = StringMarshaler.StringToPointer(EncodingName, out data.EncodingNameLength);
            data.BaseEncodingName = StringMarshaler.StringToPointer(BaseEncodingName, out data.BaseEncodingNameLength);
            data.CharSet = StringMarshaler.StringToPointer(CharSet, out data.CharSetLength);
            data.ToUnicode = StringMarshaler.StringToPointer(ToUnicode, out data.ToUnicodeLength);
            data.CmapName = StringMarshaler.StringToPointer(CmapName, out data.CmapNameLength);

            // Clearing first means _childFonts lists only the children of this build, matching the
            // DescendantFonts array recorded in _nativeStruct.
            _childFonts.Clear();
            if (DescendantFonts != null && DescendantFonts.Count > 0)
            {
                var pointers = new List<IntPtr>();
                for (int i = 0; i < DescendantFonts.Count; i++)
                {
                    // Each descendant is wrapped in a new PdfFont. Its GetPointer allocates a
                    // struct block and runs ToStruct on the child, so nested descendants are built
                    // recursively.
                    var child = new PdfFont(DescendantFonts[i]);
                    pointers.Add(child.GetPointer());
                    _childFonts.Add(child);
                }
                // The pointer array holds one pointer-sized slot per child; for example, two
                // children on a 64-bit process take 16 bytes.
                int pointerSize = Marshal.SizeOf<IntPtr>();
                IntPtr array = Marshal.AllocHGlobal(pointerSize * pointers.Count);
                Marshal.Copy(pointers.ToArray(), 0, array, pointers.Count);
                data.DescendantFonts = array;
                data.DescendantFontCount = DescendantFonts.Count;
            }
            else
            {
                data.DescendantFonts = IntPtr.Zero;
                data.DescendantFontCount = 0;
            }

            // As with _childFonts, the list is cleared so that it holds only this build's entries.
            _cidWidthObjects.Clear();
            if (CidWidths != null && CidWidths.Count > 0)
            {
                int size = Marshal.SizeOf<PdfCidWidthStruct>();
                // All entries share one block of size * count bytes, and each PdfCidWidth writes
                // its struct into its own slot.
                data.CidWidths = Marshal.AllocHGlobal(size * CidWidths.Count);
                for (int i = 0; i < CidWidths.Count; i++)
                {
                    var address = new IntPtr(data.CidWidths.ToInt64() + i * size);
                    var cidWidth = new PdfCidWidth(CidWidths[i]);
                    // Passing an address makes PdfCidWidth write into this shared block instead of
                    // allocating one of its own.
                    cidWidth.GetPointer(address);
                    _cidWidthObjects.Add(cidWidth);
                }
                data.CidWidthCount = CidWidths.Count;
            }
            else
            {
                data.CidWidths = IntPtr.Zero;
                data.CidWidthCount = 0;
            }

            data.FirstChar = FirstChar;
            data.LastChar = LastChar;
            data.Widths = IntPtr.Zero;
            // WidthCount follows the array length, and an empty array leaves Widths as zero. For
            // example, 3 widths give WidthCount 3 and a 12-byte block holding 4-byte ints.
            data.WidthCount = Widths == null ? 0 : Widths.Length;
            if (Widths != null && Widths.Length != 0)
            {
                data.Widths = Marshal.AllocHGlobal(Marshal.SizeOf<int>() * Widths.Length);
                Marshal.Copy(Widths, 0, data.Widths, Widths.Length);
            }
            data.DefaultWidth = DefaultWidth;
            data.IsVertical = IsVertical ? 1 : 0;
            data.OwnedByManaged = 1;
            // The struct is saved before returning, because FreeNativeMemory can only release
            // blocks recorded in _nativeStruct.
            _nativeStruct = data;
            return data;
        }

        /// <summary>
        /// With no argument, allocates a block the size of the struct and writes into it. With an
        /// address, writes into the caller's memory instead. Either way, ToStruct runs again and
        /// allocates fresh blocks for all strings, arrays and children.
        /// </summary>
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            if (!pointer.HasValue)
            {
                DeletePointer();
            }

            var data = ToStruct();
            // Recorded before the allocation below, so the flag shows whether the caller supplied
            // the memory.
            _isExternalPointer = pointer.HasValue;
            if (!pointer.HasValue)
            {
                pointer = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            }

            _pointer = pointer.Value;
            // fDeleteOld is false, so whatever was at the destination is overwritten without being
            // released first.
            Marshal.StructureToPtr(data, pointer.Value, false);
            return pointer.Value;
        }

        /// <summary>
        /// Releases the unmanaged memory allocated by <see cref="ToStruct"/>.
        /// </summary>
        internal void FreeNativeMemory()
        {
            // A zeroed _nativeStruct (ToStruct never called) has OwnedByManaged 0, so nothing is
            // freed. Native-owned data is also left alone here.
            if (_nativeStruct.OwnedByManaged == 0)
            {
                return;
            }

            // Each pointer is released and then set to zero. A second call therefore frees nothing
            // twice: every pointer is already zero and the child loops below are skipped.
            FreeAndClear(ref _nativeStruct.BaseFont);
            FreeAndClear(ref _nativeStruct.Subtype);
            FreeAndClear(ref _nativeStruct.FontName);
            FreeAndClear(ref _nativeStruct.FontFamily);
            FreeAndClear(ref _nativeStruct.Registry);
            FreeAndClear(ref _nativeStruct.Ordering);
            FreeAndClear(ref _nativeStruct.Name);
            FreeAndClear(ref _nativeStruct.FontStretch);
            FreeAndClear(ref _nativeStruct.FontStyle);
            FreeAndClear(ref _nativeStruct.FontFile);
            FreeAndClear(ref _nativeStruct.FontFile2);
            FreeAndClear(ref _nativeStruct.FontFile3);
            FreeAndClear(ref _nativeStruct.EncodingName);
            FreeAndClear(ref _nativeStruct.BaseEncodingName);
            FreeAndClear(ref _nativeStruct.CharSet);
            FreeAndClear(ref _nativeStruct.ToUnicode);
            FreeAndClear(ref _nativeStruct.CmapName);
            FreeAndClear(ref _nativeStruct.Widths);

            // Each child's own blocks are released before the pointer array that lists them is
            // freed.
            if (_nativeStruct.DescendantFonts != IntPtr.Zero)
            {
                foreach (var child in _childFonts)
                {
                    child.FreeNativeMemory();
                }
                Marshal.FreeHGlobal(_nativeStruct.DescendantFonts);
            }
            _nativeStruct.DescendantFonts = IntPtr.Zero;

            // Each entry's inner blocks are released first, then the one shared block holding all
            // entries.
            if (_nativeStruct.CidWidths != IntPtr.Zero)
            {
                foreach (var cidWidth in _cidWidthObjects)
                {
                    cidWidth.FreeNativeMemory();
                }
                Marshal.FreeHGlobal(_nativeStruct.CidWidths);
            }
            _nativeStruct.CidWidths = IntPtr.Zero;
        }

        /// <summary>
        /// Frees the block if the pointer is non-zero, then sets the caller's field to zero through
        /// the ref parameter.
        /// </summary>
        private static void FreeAndClear(ref IntPtr pointer)
        {
            if (pointer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pointer);
            }
            pointer = IntPtr.Zero;
        }

        public void DeletePointer()
        {
        }

        /// <summary>
        /// Mixes a subset of fields, so fonts that differ only in fields not read here, such as
        /// FontFileData, FontName or Widths, get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Truncated numeric values are added together. For example, ObjNum 10, Ascent 800.7
            // and a box with right 1000, top 900, left 0 and bottom -200 give 10 + 800 + 2100 =
            // 2910.
            int hash = (int)ObjNum + (int)Ascent + (int)(BBoxRight + BBoxTop - BBoxLeft - BBoxBottom);
            hash += LastChar;
            hash -= Flags;
            hash -= FirstChar;
            hash += Supplement;
            hash -= DefaultWidth;
            // A null string contributes 1 instead of a string hash, so null and non-null values
            // usually change the hash differently.
            hash ^= Name == null ? 1 : HashHelper.GetStableHashCode(Name);
            hash ^= BaseFont == null ? 1 : HashHelper.GetStableHashCode(BaseFont);
            hash ^= CmapName == null ? 1 : HashHelper.GetStableHashCode(CmapName);
            hash ^= Ordering == null ? 1 : HashHelper.GetStableHashCode(Ordering);
            hash ^= Registry == null ? 1 : HashHelper.GetStableHashCode(Registry);
            hash ^= ToUnicode == null ? 1 : HashHelper.GetStableHashCode(ToUnicode);
            hash ^= BaseEncodingName == null ? 1 : HashHelper.GetStableHashCode(BaseEncodingName);
            hash ^= FontStretch == null ? 1 : HashHelper.GetStableHashCode(FontStretch);

            // XOR makes the result independent of list order. Two entries with equal hashes cancel
            // each other out, and null or empty lists contribute nothing.
            foreach (var widthHash in CidWidths?.Select(w => w.GetHashCode()) ?? Enumerable.Empty<int>())
            {
                hash ^= widthHash;
            }

            foreach (var fontHash in DescendantFonts?.Select(f => f.GetHashCode()) ?? Enumerable.Empty<int>())
            {
                hash ^= fontHash;
            }

            return hash;
        }
    }
}

/*
 * Wraps a PDF font object and converts it to and from the native struct orrbhm used with the
 * Pdfium interop layer. Two constructors copy from other managed font objects, and two decode an
 * orrbhm, given by value or through a pointer. Decoding turns native string pointers into managed
 * strings, copies byte and int buffers, and builds child fonts and orrbhl entries from nested
 * native data. wjpgyh runs the reverse direction: it allocates unmanaged copies of strings and
 * buffers, builds child and entry pointers, and records the struct in marshaled, which GetPointer
 * writes into unmanaged memory. wjpgyi later frees the buffers recorded in marshaled, so it relies
 * on a prior wjpgyh call.
 */
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace Iron.BarCode.Extensions
{
    internal partial class orrbhn : orrbfz, orrbfc, IPdfDocumentObject, IDocumentObject, IDocumentFontObject, IFont, IJsonSerializable, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Set by GetPointer: false when GetPointer allocated the block itself, true when the
        /// caller supplied the target memory.
        /// </summary>
        private bool pointerIsExternal;

        /// <summary>
        /// Address of the block most recently written by GetPointer, whether allocated here or
        /// supplied by the caller.
        /// </summary>
        private IntPtr allocatedPointer;

        /// <summary>
        /// Copy of the last struct built by wjpgyh; wjpgyi reads its pointer fields to know which
        /// unmanaged buffers to free.
        /// </summary>
        private orrbhm marshaled;

        /// <summary>
        /// Child wrappers created by wjpgyh for ssufzi; kept so wjpgyi can ask each of them to
        /// release its own buffers.
        /// </summary>
        private List<orrbhn> fontWrappers = new List<orrbhn>();

        /// <summary>
        /// Entry wrappers created by wjpgyh for ssufzj, held for the same release step through
        /// ruvqpq.
        /// </summary>
        private List<orrbhl> entryWrappers = new List<orrbhl>();

        /// <summary>
        /// Converting to IntPtr calls GetPointer with no target, so every conversion builds a fresh
        /// struct and allocates a new unmanaged block.
        /// </summary>
        public static implicit operator IntPtr(orrbhn settings)
        {
            return settings.GetPointer();
        }

        public orrbhd yvenux { get; set; }

        public uint ObjNum { get; set; }

        public IDocumentId DocumentId { get; set; }

        public byte[] FontData { get; set; }

        public float FontSize { get; set; }

        public bool IsEmbedded { get; }

        public bool ssufyn { get; }

        public int Type { get; }

        public bool ssufyo { get; }

        public float ssufyp { get; }

        public float ssufyq { get; }

        public float ssufyr { get; }

        public int ssufys { get; }

        public float ssufyt { get; }

        public float ssufyu { get; }

        public float ssufyv { get; }

        public float ssufyw { get; }

        public float ssufyx { get; }

        public float ssufyy { get; }

        public float ssufyz { get; }

        public string ssufza { get; }

        public string ssufzb { get; }

        public byte[] ssufzc { get; }

        public string ssufzd { get; }

        public string ssufze { get; }

        public string ssufzf { get; }

        public string ssufzg { get; }

        public string ssufzh { get; }

        /// <summary>
        /// Initialised to empty lists so objects built by the interface or parameterless
        /// constructors never expose null here.
        /// </summary>
        public IReadOnlyList<orrbfz> ssufzi { get; } = new List<orrbfz>();
        

        /// <summary>
        /// Same default as ssufzi: empty rather than null until a constructor replaces it.
        /// </summary>
        public IReadOnlyList<orrbfx> ssufzj { get; } = new List<orrbfx>();
        

        public int ssufzk { get; }

        public int ssufzl { get; }

        public int[] ssufzm { get; }

        public int ssufzn { get; }

        public uint ssufzp { get; }

        public string ssufzq { get; }

        public string ssufzr { get; }

        public string ssufzs { get; }

        public string ssufzt { get; }

        public string ssufzu { get; }

        public string ssufzv { get; }

        public int ssufzw { get; }

        public int ssufzx { get; }

        public string Name { get; set; }

        public uint PageIndex { get; set; }

        public bool ssufzo { get; }

        /// <summary>
        /// Copies only the members defined on the shared interfaces; yvenux and the ssuf* values
        /// keep their defaults, and the two lists keep their empty initial values.
        /// </summary>
        internal orrbhn(IDocumentFontObject font)
        {
            DocumentId = ((IPdfDocumentObject)font).DocumentId;
            ObjNum = ((IPdfDocumentObject)font).ObjNum;
            FontData = font.FontData;
            IsEmbedded = font.IsEmbedded;
            Name = ((IFont)font).Name;
            PageIndex = ((IPdfDocumentObject)font).PageIndex;
            FontSize = font.FontSize;
        }

        /// <summary>
        /// Copies every member from another orrbfz. Lists and arrays (ssufzc, ssufzi, ssufzj,
        /// ssufzm) are assigned by reference, so this object shares them with the source. That is
        /// how wjpgyh can wrap a child font and marshal it.
        /// </summary>
        internal orrbhn(orrbfz font)
        {
            if (font == null)
            {
                throw new ArgumentNullException("font", "Unable to serialize a null font object");
            }
            DocumentId = ((IPdfDocumentObject)font).DocumentId;
            ObjNum = ((IPdfDocumentObject)font).ObjNum;
            FontData = ((IDocumentFontObject)font).FontData;
            IsEmbedded = ((IDocumentFontObject)font).IsEmbedded;
            Name = ((IFont)font).Name;
            PageIndex = ((IPdfDocumentObject)font).PageIndex;
            FontSize = ((IDocumentFontObject)font).FontSize;
            yvenux = ((orrbfc)font).yvenux;
            ssufyn = font.ssufyn;
            Type = font.Type;
            ssufyo = font.ssufyo;
            ssufyp = font.ssufyp;
            ssufyq = font.ssufyq;
            ssufyr = font.ssufyr;
            ssufys = font.ssufys;
            ssufyt = font.ssufyt;
            ssufyu = font.ssufyu;
            ssufyv = font.ssufyv;
            ssufyw = font.ssufyw;
            ssufyx = font.ssufyx;
            ssufyy = font.ssufyy;
            ssufyz = font.ssufyz;
            ssufza = font.ssufza;
            ssufzb = font.ssufzb;
            ssufzc = font.ssufzc;
            ssufzd = font.ssufzd;
            ssufze = font.ssufze;
            ssufzf = font.ssufzf;
            ssufzg = font.ssufzg;
            ssufzh = font.ssufzh;
            ssufzi = font.ssufzi;
            ssufzj = font.ssufzj;
            ssufzk = font.ssufzk;
            ssufzl = font.ssufzl;
            ssufzm = font.ssufzm;
            ssufzn = font.ssufzn;
            ssufzp = font.ssufzp;
            ssufzq = font.ssufzq;
            ssufzr = font.ssufzr;
            ssufzs = font.ssufzs;
            ssufzt = font.ssufzt;
            ssufzu = font.ssufzu;
            ssufzv = font.ssufzv;
            ssufzw = font.ssufzw;
            ssufzx = font.ssufzx;
            ssufzo = font.ssufzo;
        }

        /// <summary>
        /// Leaves every member at its default, apart from the empty list initialisers.
        /// </summary>
        internal orrbhn()
        {
        }

        /// <summary>
        /// Decodes an orrbhm already read by value; nothing is freed here. PageIndex comes from
        /// orrbkn.jcomog rather than the native data.
        /// </summary>
        internal orrbhn(IDocumentId documentId, orrbhm native)
        {
            PageIndex = (uint)orrbkn.jcomog(1);
            ObjNum = native.awouht;
            DocumentId = documentId;
            ssufzp = native.awouhu;
            // The UTF-8 strings are read with their stored byte lengths, and the other strings are
            // read from the pointer alone.
            ssufzq = StringMarshaler.PointerToUtf8String(native.awouhw, native.awouhv);
            ssufzr = StringMarshaler.PointerToUtf8String(native.awouhy, native.awouhx);
            ssufzs = StringMarshaler.PointerToUtf8String(native.awouia, native.awouhz);
            ssufzt = StringMarshaler.PointerToUtf8String(native.awouic, native.awouib);
            ssufzu = StringMarshaler.PointerToString(native.awouie);
            ssufzv = StringMarshaler.PointerToString(native.awouig);
            ssufzw = native.awouih;
            ssufzx = native.awouii;
            Name = StringMarshaler.PointerToString(native.awouik, native.awouij);
            // Flags are decoded by casting the native int to uint and comparing it with
            // orrbkn.jcomog(1). After the cast a negative value such as -1 becomes 4294967295 and
            // compares as large.
            IsEmbedded = (uint)native.awouil > (uint)orrbkn.jcomog(1);
            ssufyn = (uint)native.awouim > (uint)orrbkn.jcomog(1);
            Type = native.awouin;
            ssufyo = (uint)native.awouio > (uint)orrbkn.jcomog(1);
            ssufyp = native.awouip;
            ssufyq = native.awouiq;
            ssufyr = native.awouir;
            ssufys = native.awouis;
            ssufyt = native.awouit;
            ssufyu = native.awouiu;
            ssufyv = native.awouiv;
            ssufyw = native.awouiw;
            ssufyx = native.awouix;
            ssufyy = native.awouiy;
            ssufyz = native.awouiz;
            ssufza = StringMarshaler.PointerToString(native.awoujb);
            ssufzb = StringMarshaler.PointerToString(native.awoujd);
            // The three buffer pairs are tried in order. The first whose count exceeds
            // orrbkn.jcomog(1) and whose pointer is non-zero fills ssufzc; later pairs are
            // ignored, and if none qualifies ssufzc stays null.
            if (native.awouje > orrbkn.jcomog(1) && native.awoujf != IntPtr.Zero)
            {
                // This constructor copies exactly the declared byte count from the buffer.
                ssufzc = new byte[native.awouje];
                Marshal.Copy(native.awoujf, ssufzc, orrbkn.jcomog(1), native.awouje);
            }
            else if (native.awoujg > orrbkn.jcomog(1) && native.awoujh != IntPtr.Zero)
            {
                ssufzc = new byte[native.awoujg];
                Marshal.Copy(native.awoujh, ssufzc, orrbkn.jcomog(1), native.awoujg);
            }
            else if (native.awouji > orrbkn.jcomog(1) && native.awoujj != IntPtr.Zero)
            {
                ssufzc = new byte[native.awouji];
                Marshal.Copy(native.awoujj, ssufzc, orrbkn.jcomog(1), native.awouji);
            }
            ssufzd = StringMarshaler.PointerToString(native.awoujl);
            ssufze = StringMarshaler.PointerToString(native.awoujn);
            ssufzf = StringMarshaler.PointerToString(native.awoujp);
            ssufzg = StringMarshaler.PointerToString(native.awoujr);
            ssufzh = StringMarshaler.PointerToString(native.awoujt);
            if (native.awouju > orrbkn.jcomog(1) && native.awoujv != IntPtr.Zero)
            {
                // The native side holds an array of struct pointers; it is copied into managed
                // memory first, then the pointers are visited with the start and step taken from
                // orrbkn.jcomog.
                IntPtr[] array = new IntPtr[native.awouju];
                Marshal.Copy(native.awoujv, array, orrbkn.jcomog(1), native.awouju);
                List<orrbfz> list = new List<orrbfz>();
                for (int i = orrbkn.jcomog(1); i < native.awouju; i += orrbkn.jcomog(2))
                {
                    // Each child is decoded through the pointer constructor, with skipFree taken
                    // from the comparison orrbkn.jcomog(2) != 0, which controls whether that
                    // child's native struct is released.
                    orrbhn item = new orrbhn(documentId, array[i], orrbkn.jcomog(2) != 0);
                    list.Add(item);
                }
                // When the count or pointer check fails, ssufzi becomes an empty list, never null.
                ssufzi = list;
            }
            else
            {
                ssufzi = new List<orrbfz>();
            }
            // The entries sit in one contiguous native block of orrbhk structs, not behind
            // separate pointers, so their addresses are computed from the block start.
            List<orrbhl> list2 = new List<orrbhl>();
            if (native.awoujw > orrbkn.jcomog(1) && native.awoujx != IntPtr.Zero)
            {
                int num = Marshal.SizeOf<orrbhk>();
                for (int j = orrbkn.jcomog(1); j < native.awoujw; j += orrbkn.jcomog(2))
                {
                    // The address is base plus index times struct size; for example, with a
                    // 24-byte orrbhk, index 2 sits at base + 48. ToInt64 keeps the arithmetic
                    // 64-bit.
                    IntPtr entryPointer = new IntPtr(native.awoujx.ToInt64() + j * num);
                    orrbhl item2 = new orrbhl(documentId, entryPointer);
                    list2.Add(item2);
                }
            }
            ssufzj = list2;
            ssufzk = native.awoujy;
            ssufzl = native.awoujz;
            // Unlike the pointer constructor, this one leaves ssufzm null when the count does not
            // exceed orrbkn.jcomog(1).
            if (native.awouka > orrbkn.jcomog(1))
            {
                ssufzm = new int[native.awouka];
                Marshal.Copy(native.awoukb, ssufzm, orrbkn.jcomog(1), native.awouka);
            }
            else
            {
                ssufzm = null;
            }
            ssufzn = native.awoukc;
            ssufzo = (uint)native.awoukd > (uint)orrbkn.jcomog(1);
        }

        /// <summary>
        /// Reads the struct from unmanaged memory with PtrToStructure and then applies the same
        /// mapping as the by-value constructor. Name here is read without a length, and ssufzm is
        /// always allocated.
        /// </summary>
        internal orrbhn(IDocumentId documentId, IntPtr pointer, bool skipFree = false)
        {
            orrbhm native = Marshal.PtrToStructure<orrbhm>(pointer);
            PageIndex = (uint)orrbkn.jcomog(1);
            ObjNum = native.awouht;
            DocumentId = documentId;
            ssufzp = native.awouhu;
            ssufzq = StringMarshaler.PointerToUtf8String(native.awouhw, native.awouhv);
            ssufzr = StringMarshaler.PointerToUtf8String(native.awouhy, native.awouhx);
            ssufzs = StringMarshaler.PointerToUtf8String(native.awouia, native.awouhz);
            ssufzt = StringMarshaler.PointerToUtf8String(native.awouic, native.awouib);
            ssufzu = StringMarshaler.PointerToString(native.awouie);
            ssufzv = StringMarshaler.PointerToString(native.awouig);
            ssufzw = native.awouih;
            ssufzx = native.awouii;
            Name = StringMarshaler.PointerToString(native.awouik);
            IsEmbedded = (uint)native.awouil > (uint)orrbkn.jcomog(1);
            ssufyn = (uint)native.awouim > (uint)orrbkn.jcomog(1);
            Type = native.awouin;
            ssufyo = (uint)native.awouio > (uint)orrbkn.jcomog(1);
            ssufyp = native.awouip;
            ssufyq = native.awouiq;
            ssufyr = native.awouir;
            ssufys = native.awouis;
            ssufyt = native.awouit;
            ssufyu = native.awouiu;
            ssufyv = native.awouiv;
            ssufyw = native.awouiw;
            ssufyx = native.awouix;
            ssufyy = native.awouiy;
            ssufyz = native.awouiz;
            ssufza = StringMarshaler.PointerToString(native.awoujb);
            ssufzb = StringMarshaler.PointerToString(native.awoujd);
            if (native.awouje > orrbkn.jcomog(1) && native.awoujf != IntPtr.Zero)
            {
                ssufzc = new byte[native.awouje];
                Marshal.Copy(native.awoujf, ssufzc, orrbkn.jcomog(1), native.awouje);
            }
            else if (native.awoujg > orrbkn.jcomog(1) && native.awoujh != IntPtr.Zero)
            {
                ssufzc = new byte[native.awoujg];
                Marshal.Copy(native.awoujh, ssufzc, orrbkn.jcomog(1), native.awoujg);
            }
            else if (native.awouji > orrbkn.jcomog(1) && native.awoujj != IntPtr.Zero)
            {
                ssufzc = new byte[native.awouji];
                Marshal.Copy(native.awoujj, ssufzc, orrbkn.jcomog(1), native.awouji);
            }
            ssufzd = StringMarshaler.PointerToString(native.awoujl);
            ssufze = StringMarshaler.PointerToString(native.awoujn);
            ssufzf = StringMarshaler.PointerToString(native.awoujp);
            ssufzg = StringMarshaler.PointerToString(native.awoujr);
            ssufzh = StringMarshaler.PointerToString(native.awoujt);
            // Child fonts are decoded recursively through this same constructor, so nested
            // children are handled the same way at every depth.
            if (native.awouju > orrbkn.jcomog(1) && native.awoujv != IntPtr.Zero)
            {
                List<orrbfz> list = new List<orrbfz>();
                IntPtr[] array = new IntPtr[native.awouju];
                Marshal.Copy(native.awoujv, array, orrbkn.jcomog(1), native.awouju);
                for (int i = orrbkn.jcomog(1); i < native.awouju; i += orrbkn.jcomog(2))
                {
                    orrbhn child = new orrbhn(documentId, array[i], orrbkn.jcomog(2) != 0);
                    list.Add(child);
                }
                ssufzi = list;
            }
            else
            {
                ssufzi = new List<orrbfz>();
            }
            List<orrbhl> list2 = new List<orrbhl>();
            if (native.awoujw > orrbkn.jcomog(1) && native.awoujx != IntPtr.Zero)
            {
                int num = Marshal.SizeOf<orrbhk>();
                for (int j = orrbkn.jcomog(1); j < native.awoujw; j += orrbkn.jcomog(2))
                {
                    IntPtr entryPointer = new IntPtr(native.awoujx.ToInt64() + j * num);
                    orrbhl item = new orrbhl(documentId, entryPointer);
                    list2.Add(item);
                }
            }
            ssufzj = list2;
            ssufzk = native.awoujy;
            ssufzl = native.awoujz;
            // The array is created at the native count even when no data is copied, so ssufzm is
            // non-null here.
            ssufzm = new int[native.awouka];
            if (native.awouka > orrbkn.jcomog(1))
            {
                Marshal.Copy(native.awoukb, ssufzm, orrbkn.jcomog(1), native.awouka);
            }
            ssufzn = native.awoukc;
            ssufzo = (uint)native.awoukd > (uint)orrbkn.jcomog(1);
            // Native memory is released only when awouke is zero and the caller did not set
            // skipFree. wjpgyh stores orrbkn.jcomog(2) in awouke, and that value governs whether a
            // struct it built passes this check.
            if (native.awouke == 0 && !skipFree)
            {
                // FreeStruct takes the pointer by out and is passed orrbkn.jcomog(55) as its
                // second argument. It runs only after every field has been read, because the
                // strings and buffers above are decoded from this struct's memory.
                PdfiumInterop.FreeStruct(out pointer, orrbkn.jcomog(55));
            }
        }

        /// <summary>
        /// Forwards to DeletePointer, whose body is empty.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Builds a new orrbhm from the current properties. Every string and buffer is copied into
        /// freshly allocated unmanaged memory, and the struct is kept in marshaled so wjpgyi can
        /// free those copies later.
        /// </summary>
        public orrbhm wjpgyh()
        {
            orrbhm data = default;
            data.awouke = orrbkn.jcomog(2);
            data.awouht = ObjNum;
            data.awouhu = ssufzp;
            // StringToPointer returns the unmanaged copy and writes its length into the paired
            // count field through out.
            data.awouhw = StringMarshaler.StringToPointer(ssufzq, out data.awouhv);
            data.awouhy = StringMarshaler.StringToPointer(ssufzr, out data.awouhx);
            data.awouia = StringMarshaler.StringToPointer(ssufzs, out data.awouhz);
            data.awouic = StringMarshaler.StringToPointer(ssufzt, out data.awouib);
            data.awouie = StringMarshaler.StringToPointer(ssufzu, out data.awouid);
            data.awouig = StringMarshaler.StringToPointer(ssufzv, out data.awouif);
            data.awouih = ssufzw;
            data.awouii = ssufzx;
            data.awouik = StringMarshaler.StringToPointer(Name, out data.awouij);
            // Each bool becomes 1 or 0, is compared with orrbkn.jcomog(1), and the comparison
            // result is stored as 1 or 0.
            data.awouil = ((uint)(IsEmbedded ? 1 : 0) > (uint)orrbkn.jcomog(1)) ? 1 : 0;
            data.awouim = ((uint)(ssufyn ? 1 : 0) > (uint)orrbkn.jcomog(1)) ? 1 : 0;
            data.awouin = Type;
            data.awouio = ((uint)(ssufyo ? 1 : 0) > (uint)orrbkn.jcomog(1)) ? 1 : 0;
            data.awouip = ssufyp;
            data.awouiq = ssufyq;
            data.awouir = ssufyr;
            data.awouis = ssufys;
            data.awouit = ssufyt;
            data.awouiu = ssufyu;
            data.awouiv = ssufyv;
            data.awouiw = ssufyw;
            data.awouix = ssufyx;
            data.awouiy = ssufyy;
            data.awouiz = ssufyz;
            data.awoujb = StringMarshaler.StringToPointer(ssufza, out data.awouja);
            data.awoujd = StringMarshaler.StringToPointer(ssufzb, out data.awoujc);
            // All three buffer slots are cleared first, so at most one of them is filled below and
            // the unused ones carry a zero pointer.
            data.awoujf = IntPtr.Zero;
            data.awouje = orrbkn.jcomog(1);
            data.awoujh = IntPtr.Zero;
            data.awoujg = orrbkn.jcomog(1);
            data.awoujj = IntPtr.Zero;
            data.awouji = orrbkn.jcomog(1);
            // Type selects the slot: a value equal to orrbkn.jcomog(2) uses the first pair,
            // orrbkn.jcomog(0) the second, anything else the third. A null or empty ssufzc
            // allocates nothing.
            if (ssufzc != null && ssufzc.Length != 0)
            {
                int fontType = Type;
                if (fontType == orrbkn.jcomog(2))
                {
                    data.awouje = ssufzc.Length;
                    data.awoujf = Marshal.AllocHGlobal(ssufzc.Length);
                    Marshal.Copy(ssufzc, orrbkn.jcomog(1), data.awoujf, ssufzc.Length);
                }
                else if (fontType == orrbkn.jcomog(0))
                {
                    data.awoujg = ssufzc.Length;
                    data.awoujh = Marshal.AllocHGlobal(ssufzc.Length);
                    Marshal.Copy(ssufzc, orrbkn.jcomog(1), data.awoujh, ssufzc.Length);
                }
                else
                {
                    data.awouji = ssufzc.Length;
                    data.awoujj = Marshal.AllocHGlobal(ssufzc.Length);
                    Marshal.Copy(ssufzc, orrbkn.jcomog(1), data.awoujj, ssufzc.Length);
                }
            }
            data.awoujl = StringMarshaler.StringToPointer(ssufzd, out data.awoujk);
            data.awoujn = StringMarshaler.StringToPointer(ssufze, out data.awoujm);
            data.awoujp = StringMarshaler.StringToPointer(ssufzf, out data.awoujo);
            data.awoujr = StringMarshaler.StringToPointer(ssufzg, out data.awoujq);
            data.awoujt = StringMarshaler.StringToPointer(ssufzh, out data.awoujs);
            // Clearing the wrapper lists makes them hold only wrappers created by this call, which
            // are the ones wjpgyi will walk.
            fontWrappers.Clear();
            if (ssufzi != null && ssufzi.Count > orrbkn.jcomog(1))
            {
                List<IntPtr> list = new List<IntPtr>();
                for (int i = orrbkn.jcomog(1); i < ssufzi.Count; i += orrbkn.jcomog(2))
                {
                    // Each child is wrapped through the orrbfz constructor, and its GetPointer
                    // allocates a separate native struct for it. The wrapper is kept so that
                    // allocation and its buffers stay reachable.
                    orrbhn wrapper = new orrbhn(ssufzi[i]);
                    list.Add(wrapper.GetPointer());
                    fontWrappers.Add(wrapper);
                }
                // The child pointers are packed into one block of pointer-sized slots; for three
                // children on a 64-bit process that is 3 × 8 = 24 bytes.
                int num = Marshal.SizeOf<IntPtr>();
                IntPtr intPtr = Marshal.AllocHGlobal(num * list.Count);
                Marshal.Copy(list.ToArray(), orrbkn.jcomog(1), intPtr, list.Count);
                data.awoujv = intPtr;
                // The count written is the full list size, not the number of pointers added by the
                // loop.
                data.awouju = ssufzi.Count;
            }
            else
            {
                data.awoujv = IntPtr.Zero;
                data.awouju = orrbkn.jcomog(1);
            }
            entryWrappers.Clear();
            if (ssufzj != null && ssufzj.Count > orrbkn.jcomog(1))
            {
                int num2 = Marshal.SizeOf<orrbhk>();
                // One block is allocated for all entries; each orrbhl then writes its struct
                // directly into its slot at base + index × size through GetPointer(ptr).
                data.awoujx = Marshal.AllocHGlobal(num2 * ssufzj.Count);
                for (int j = orrbkn.jcomog(1); j < ssufzj.Count; j += orrbkn.jcomog(2))
                {
                    IntPtr ptr = new IntPtr(data.awoujx.ToInt64() + j * num2);
                    orrbhl entry = new orrbhl(ssufzj[j]);
                    entry.GetPointer(ptr);
                    entryWrappers.Add(entry);
                }
                data.awoujw = ssufzj.Count;
            }
            else
            {
                data.awoujx = IntPtr.Zero;
                data.awoujw = orrbkn.jcomog(1);
            }
            data.awoujy = ssufzk;
            data.awoujz = ssufzl;
            data.awoukb = IntPtr.Zero;
            // A null ssufzm is written with orrbkn.jcomog(1) as its count. An empty array is
            // written with count 0 and allocates nothing, so the pointer stays zero.
            data.awouka = ((ssufzm == null) ? orrbkn.jcomog(1) : ssufzm.Length);
            if (ssufzm != null && ssufzm.Length != 0)
            {
                data.awoukb = Marshal.AllocHGlobal(Marshal.SizeOf<int>() * ssufzm.Length);
                Marshal.Copy(ssufzm, orrbkn.jcomog(1), data.awoukb, ssufzm.Length);
            }
            data.awoukc = ssufzn;
            data.awoukd = ((uint)(ssufzo ? 1 : 0) > (uint)orrbkn.jcomog(1)) ? 1 : 0;
            // awouke was already set at the start; it is written again just before the struct is
            // recorded and returned.
            data.awouke = orrbkn.jcomog(2);
            marshaled = data;
            return data;
        }

        /// <summary>
        /// Each call reruns wjpgyh, so new unmanaged copies are made every time. Without a target
        /// it allocates a block sized to the struct; with a target it writes into caller memory and
        /// flags it as external.
        /// </summary>
        public IntPtr GetPointer(IntPtr? target = null)
        {
            if (!target.HasValue)
            {
                DeletePointer();
            }
            orrbhm data = wjpgyh();
            pointerIsExternal = target.HasValue;
            // ??= allocates only when no target was supplied; a supplied target is used as is.
            target ??= Marshal.AllocHGlobal(Marshal.SizeOf(data));
            allocatedPointer = target.Value;
            // StructureToPtr is told whether to release old content at the target through
            // orrbkn.jcomog(1) != 0.
            Marshal.StructureToPtr(data, target.Value, orrbkn.jcomog(1) != 0);
            return target.Value;
        }
        /// <summary>
        /// Frees the unmanaged buffers recorded in marshaled by the last wjpgyh call. It returns at
        /// once when awouke is zero, as in a default struct that wjpgyh never filled.
        /// </summary>
        internal void wjpgyi()
        {
            if (marshaled.awouke == 0)
            {
                return;
            }
            // Each pointer is zeroed after being freed, so a repeated call finds zero pointers in
            // marshaled and does not free them again.
            if (marshaled.awouhw != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouhw);
            }
            marshaled.awouhw = IntPtr.Zero;
            if (marshaled.awouhy != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouhy);
            }
            marshaled.awouhy = IntPtr.Zero;
            if (marshaled.awouia != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouia);
            }
            marshaled.awouia = IntPtr.Zero;
            if (marshaled.awouic != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouic);
            }
            marshaled.awouic = IntPtr.Zero;
            if (marshaled.awouie != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouie);
            }
            marshaled.awouie = IntPtr.Zero;
            if (marshaled.awouig != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouig);
            }
            marshaled.awouig = IntPtr.Zero;
            if (marshaled.awouik != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awouik);
            }
            marshaled.awouik = IntPtr.Zero;
            if (marshaled.awoujb != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujb);
            }
            marshaled.awoujb = IntPtr.Zero;
            if (marshaled.awoujd != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujd);
            }
            marshaled.awoujd = IntPtr.Zero;
            if (marshaled.awoujf != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujf);
            }
            marshaled.awoujf = IntPtr.Zero;
            if (marshaled.awoujh != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujh);
            }
            marshaled.awoujh = IntPtr.Zero;
            if (marshaled.awoujj != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujj);
            }
            marshaled.awoujj = IntPtr.Zero;
            if (marshaled.awoujl != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujl);
            }
            marshaled.awoujl = IntPtr.Zero;
            if (marshaled.awoujn != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujn);
            }
            marshaled.awoujn = IntPtr.Zero;
            if (marshaled.awoujp != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujp);
            }
            marshaled.awoujp = IntPtr.Zero;
            if (marshaled.awoujr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujr);
            }
            marshaled.awoujr = IntPtr.Zero;
            if (marshaled.awoujt != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoujt);
            }
            marshaled.awoujt = IntPtr.Zero;
            if (marshaled.awoukb != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshaled.awoukb);
            }
            marshaled.awoukb = IntPtr.Zero;
            // Child wrappers release their own buffers first; only the packed pointer block
            // created here is then freed with FreeHGlobal.
            if (marshaled.awoujv != IntPtr.Zero)
            {
                foreach (orrbhn item in fontWrappers)
                {
                    item.wjpgyi();
                }
                Marshal.FreeHGlobal(marshaled.awoujv);
            }
            marshaled.awoujv = IntPtr.Zero;
            // Entries are released through orrbhl.ruvqpq before the shared entry block is freed,
            // since each entry was written inside that block.
            if (marshaled.awoujx != IntPtr.Zero)
            {
                foreach (orrbhl item2 in entryWrappers)
                {
                    item2.ruvqpq();
                }
                Marshal.FreeHGlobal(marshaled.awoujx);
            }
            marshaled.awoujx = IntPtr.Zero;
        }

        /// <summary>
        /// Has an empty body, so the calls from GetPointer and Dispose have no effect.
        /// </summary>
        public void DeletePointer()
        {
        }

        /// <summary>
        /// Mixes numeric fields by addition and subtraction, then XORs in string hashes from
        /// orrbik.vpslks (a null string contributes orrbkn.jcomog(2)), and finally the hashes of
        /// entries and child fonts.
        /// </summary>
        public override int GetHashCode()
        {
            // The float terms are truncated to int. For example, ObjNum 10, ssufyp 2.7 and ssufyv
            // 1.5 + ssufyu 1.0 − ssufyt 0.5 − ssufyw 0.25 = 1.75 give 10 + 2 + 1 = 13.
            int num = (int)ObjNum + (int)ssufyp + (int)(ssufyv + ssufyu - ssufyt - ssufyw);
            num += ssufzl;
            num -= ssufys;
            num -= ssufzk;
            num += ssufzw;
            num -= ssufzn;
            num ^= ((Name == null) ? orrbkn.jcomog(2) : orrbik.vpslks(Name));
            num ^= ((ssufzq == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufzq));
            num ^= ((ssufzh == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufzh));
            num ^= ((ssufzv == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufzv));
            num ^= ((ssufzu == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufzu));
            num ^= ((ssufzg == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufzg));
            num ^= ((ssufze == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufze));
            num ^= ((ssufza == null) ? orrbkn.jcomog(2) : orrbik.vpslks(ssufza));
            IReadOnlyList<orrbfx> readOnlyList = ssufzj;
            // ToArray computes every entry hash before the loop. XOR is order-independent, so
            // reordering the visited entries does not change the result, and two equal hashes
            // cancel.
            int[] array = ((readOnlyList != null) ? readOnlyList.Select((orrbfx entry) => entry.GetHashCode()).ToArray() : null);
            if (array != null)
            {
                for (int i = orrbkn.jcomog(1); i < array.Length; i += orrbkn.jcomog(2))
                {
                    num ^= array[i];
                }
            }
            IReadOnlyList<orrbfz> readOnlyList2 = ssufzi;
            // Child fonts are hashed through their own GetHashCode, so nested children feed into
            // the result recursively.
            int[] array2 = ((readOnlyList2 != null) ? readOnlyList2.Select((orrbfz font) => font.GetHashCode()).ToArray() : null);
            if (array2 != null)
            {
                for (int j = orrbkn.jcomog(1); j < array2.Length; j += orrbkn.jcomog(2))
                {
                    num ^= array2[j];
                }
            }
            return num;
        }
    }
}

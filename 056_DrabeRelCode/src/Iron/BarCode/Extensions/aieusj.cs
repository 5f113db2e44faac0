/*
 * Represents an image placed on a document page and converts it to and from the native aieusi
 * structure. One constructor copies another image object. Another reads a native structure,
 * decodes its image bytes into a bitmap and may release the native memory. GetPointer works the
 * other way: it exports the image as JPEG into unmanaged memory, fills a new structure and writes
 * it to a new or caller-given buffer. It remembers both allocations so DeletePointer, Dispose or
 * the next GetPointer call can free them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;
namespace Iron.BarCode.Extensions;

#nullable enable
internal class aieusj : 
  aieurt,
  aieurz,
  IDocumentObject,
  IDocumentImageObject,
  IBounded,
  ITransformable,
  IJsonSerializable,
  IMarshalableStruct,
  IDisposable
{
    /// <summary>
    /// Set when GetPointer wrote into caller-supplied memory, which DeletePointer then leaves
    /// alone.
    /// </summary>
    private bool isExternalPointer;
    private IntPtr pointer = IntPtr.Zero;
    /// <summary>
    /// Copy of the last structure written, kept so DeletePointer can find the image buffer this
    /// object owns.
    /// </summary>
    private aieusi marshaled;
    private aieutx engine;
    private bool flag;
    private IDocumentId documentId;
    private uint objNum;
    private uint pageIndex;
    private IAnyImage image;
    private RectangleF boundingBox = RectangleF.Empty;
    private PointF scale = PointF.Empty;
    private PointF translate = PointF.Empty;
    private MatrixStruct matrix = new MatrixStruct();

    /// <summary>
    /// Each conversion calls GetPointer, which frees the previous buffers and allocates new ones.
    /// </summary>
    public static implicit operator IntPtr(aieusj settings) => settings.GetPointer();

    public aieutx xckldg
    {
        get => this.engine;
        set => this.engine = value;
    }

    public bool sihndq
    {
        get => this.flag;
        private set => this.flag = value;
    }

    public IDocumentId DocumentId
    {
        get => this.documentId;
        set => this.documentId = value;
    }

    public uint ObjNum
    {
        get => this.objNum;
        set => this.objNum = value;
    }

    public uint PageIndex
    {
        get => this.pageIndex;
        set => this.pageIndex = value;
    }

    public IAnyImage? Image
    {
        get => this.image;
        set => this.image = value;
    }

    public RectangleF BoundingBox
    {
        get => this.boundingBox;
        set => this.boundingBox = value;
    }

    public PointF Scale
    {
        get => this.scale;
        set => this.scale = value;
    }

    public PointF Translate
    {
        get => this.translate;
        set => this.translate = value;
    }

    public MatrixStruct Matrix
    {
        get => this.matrix;
        set => this.matrix = value;
    }

    internal aieusj(aieurt ev)
    {
        DocumentId = ev.DocumentId;
        ObjNum = ev.ObjNum;
        PageIndex = ev.PageIndex;
        Scale = ev.Scale;
        Translate = ev.Translate;
        BoundingBox = ev.BoundingBox;
        Matrix = ev.Matrix;
        Image = ev.Image;
        this.sihndq = ev.sihndq;
    }

    internal aieusj()
    {
    }

    public aieusj(IDocumentId documentId, IntPtr structPointer)
    {
        aieusi data = Marshal.PtrToStructure<aieusi>(structPointer);
        PageIndex = data.spycrm;
        ObjNum = data.spycrn;
        DocumentId = documentId;
        Scale = new PointF((float)data.spycru, (float)data.spycrv);
        Translate = new PointF((float)data.spycrw, (float)data.spycrx);
        // The four fields map to left, right, top and bottom, as in GetPointer, and height is
        // bottom minus top. For example, top 200 and bottom 50 give height -150. Since
        // RectangleF.Bottom is Top plus Height, GetPointer writes 50 back unchanged.
        BoundingBox = new RectangleF((float)data.spycrq, (float)data.spycrs, (float)data.spycrr - (float)data.spycrq, -1f * ((float)data.spycrs - (float)data.spycrt));
        Matrix = new MatrixStruct()
        {
            A = data.spycry,
            B = data.spycrz,
            C = data.spycsa,
            D = data.spycsb,
            E = data.spycsc,
            F = data.spycsd
        };
        this.sihndq = data.spycsj != 0;
        // Image bytes are copied out of native memory and decoded. A zero or negative length
        // leaves Image null.
        if (data.spycro > 0)
        {
            byte[] destination = new byte[data.spycro];
            Marshal.Copy(data.spycrp, destination, 0, data.spycro);
            Image = IronSoftware.Drawing.AnyBitmap.FromBytes(destination);
        }
        // A nonzero spycsk returns without freeing the native structure; only zero releases it
        // here.
        if (data.spycsk != 0)
            return;
        PdfiumInterop.FreeStruct(out structPointer, 5);
    }

    public void Dispose() => this.DeletePointer();

    public void DeletePointer()
    {
        // Only buffers from GetPointer are freed, since only GetPointer fills marshaled, setting
        // spycsk to 1.
        if (this.pointer != IntPtr.Zero && this.marshaled.spycsk != 0)
        {
            if (this.marshaled.spycrp != IntPtr.Zero)
                Marshal.FreeHGlobal(this.marshaled.spycrp);
            if (!this.isExternalPointer)
                Marshal.FreeHGlobal(this.pointer);
        }
        // Fields are reset even when nothing was freed, so a second call does nothing.
        this.pointer = IntPtr.Zero;
        this.marshaled.spycrp = IntPtr.Zero;
        this.isExternalPointer = false;
    }

    public override int GetHashCode()
    {
        return 1;
    }

    public string ToJson() => throw new NotSupportedException();

    public nint GetPointer(nint? target = null)
    {
        // A missing image stops the call before any memory is touched.
        if (this.Image == null)
            throw new aieugn("Page image is missing. Unable to generate pointer structure");
        // Releases buffers from an earlier call so repeated calls do not pile up allocations.
        this.DeletePointer();
        aieusi structure = default;
        structure.spycrn = ObjNum;
        structure.spycrm = PageIndex;
        structure.spycru = Scale.X;
        structure.spycrv = Scale.Y;
        structure.spycrw = Translate.X;
        structure.spycrx = Translate.Y;
        structure.spycrq = BoundingBox.Left;
        structure.spycrr = BoundingBox.Right;
        structure.spycrs = BoundingBox.Top;
        structure.spycrt = BoundingBox.Bottom;
        structure.spycry = Matrix.A;
        structure.spycrz = Matrix.B;
        structure.spycsa = Matrix.C;
        structure.spycsb = Matrix.D;
        structure.spycsc = Matrix.E;
        structure.spycsd = Matrix.F;
        if (Image != null)
        {
            // The image goes out as JPEG bytes in a new unmanaged buffer that this object owns
            // until DeletePointer.
            byte[] numArray = Image.ExportBytesAsJpg();
            structure.spycro = numArray.Length;
            structure.spycrp = Marshal.AllocHGlobal(numArray.Length);
            Marshal.Copy(numArray, 0, structure.spycrp, numArray.Length);
            structure.spycsh = 3;
            structure.spycsg = 24;
            structure.spycsi = 1;
            structure.spycse = Image.Width;
            structure.spycsf = Image.Height;
        }
        else
        {
            structure.spycro = 0;
            structure.spycrp = IntPtr.Zero;
            structure.spycsh = 0;
            structure.spycsg = 0;
            structure.spycsi = -1;
            structure.spycse = 0;
            structure.spycsf = 0;
        }
        structure.spycsj = this.sihndq ? 1 : 0;
        structure.spycsk = 1;
        this.marshaled = structure;
        // With a target, the structure is written into memory the caller owns. Without one, a
        // buffer of the struct's marshaled size is allocated and owned here.
        this.isExternalPointer = target.HasValue;
        if (!target.HasValue)
            target = new IntPtr?(Marshal.AllocHGlobal(Marshal.SizeOf<aieusi>(structure)));
        this.pointer = target.Value;
        // With fDeleteOld false, the target's earlier contents are overwritten without freeing
        // anything they pointed to.
        Marshal.StructureToPtr<aieusi>(structure, target.Value, false);
        return target.Value;
    }
}

/*
 * Models a form field as a document object whose page, position and size come from its first
 * widget. It also maps field-type names to a kind enum and back, converts ImageSharp pixel data
 * into native buffers, alpha bytes and BMP bytes, writes and reads PDF date strings, and reports
 * process bitness. FormField keeps its own copy of each value. Setters of FieldType, Flags,
 * FieldIndex, Name and Value call the editor only when both DocumentId and Editor are set, so an
 * unbound field changes only locally. Assigning Editor or DocumentId passes the new value on to
 * every widget already in Widgets.
 */
using System;
using System.IO;
using System.Linq;

namespace Iron.BarCode.Extensions;

internal class FormField : IFormFieldObject, IFormField, IDocumentBound, IronSoftware.IDocumentObject, IBoundingBox
{
    /// <summary>
    /// Constructors write these fields directly rather than through the properties, so building a
    /// field never calls the editor's update methods.
    /// </summary>
    private string fieldType;
    private FormFieldFlags flags;
    private string fullName;
    private int fieldIndex;
    private string name;
    private string defaultValue;
    private string fieldValue;
    private IFormEditor editor;
    private IronSoftware.IDocumentId documentId;
    private uint objNum;

    /// <summary>
    /// Starts as an empty list from its field initializer. PageIndex, X, Y, Width and Height read
    /// and write only the first entry, and the Editor and DocumentId setters loop over all entries.
    /// </summary>
    public System.Collections.Generic.List<IFormWidget> Widgets
    {
        get => widgets;
        protected set => widgets = value;
    }

    public System.Collections.Generic.List<string> Options
    {
        get => options;
        protected set => options = value;
    }

    public bool IsReadOnly
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(81));
        set
        {
            // Setting ORs in one ConstantTable value and clearing ANDs with a different one. Both
            // go through the Flags setter, so a bound field sends one editor update per
            // assignment.
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(81);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(1087);
        }
    }

    public bool IsRequired
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(1088));
        set
        {
            // Same set-and-clear pattern as IsReadOnly, with its own pair of constants.
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(1088);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(1089);
        }
    }

    public string FieldType
    {
        get => fieldType;
        // A change is pushed with UpdateFormField only when both DocumentId and Editor are
        // non-null. Before binding it stays local.
        set
        {
            fieldType = value;
            if (DocumentId != null && Editor != null) Editor.UpdateFormField(DocumentId, this);
        }
    }

    public FormFieldFlags Flags
    {
        get => flags;
        set
        {
            // The flag-backed booleans all end up here, so this is the one point where flag
            // changes reach the editor.
            flags = value;
            if (DocumentId != null && Editor != null) Editor.UpdateFormField(DocumentId, this);
        }
    }

    public string ObjectKind => "Field";

    public string FullName
    {
        get => fullName;
        protected set => fullName = value;
    }

    public int FieldIndex
    {
        get => fieldIndex;
        set
        {
            fieldIndex = value;
            if (DocumentId != null && Editor != null) Editor.UpdateFormField(DocumentId, this);
        }
    }

    public string Name
    {
        get => name;
        set
        {
            name = value;
            if (DocumentId != null && Editor != null) Editor.UpdateFormField(DocumentId, this);
        }
    }

    public string ContainerKind => "Page";

    /// <summary>
    /// Reads and writes through Flags like the other flag properties, with its own pair of
    /// constants.
    /// </summary>
    public bool IsNoExport
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(55));
        set
        {
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(55);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(1090);
        }
    }

    public bool IsMultiline
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(45));
        set
        {
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(45);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(1091);
        }
    }

    public bool IsPassword
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(6));
        set
        {
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(6);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(1092);
        }
    }

    /// <summary>
    /// Same pattern; clearing uses a separate constant from the one used to set.
    /// </summary>
    public bool IsHidden
    {
        get => Flags.HasFlag((FormFieldFlags)ConstantTable.Int32(0));
        set
        {
            if (value)
                Flags |= (FormFieldFlags)ConstantTable.Int32(0);
            else
                Flags &= (FormFieldFlags)ConstantTable.Int32(95);
        }
    }

    /// <summary>
    /// Unlike the other value setters, this one never calls the editor.
    /// </summary>
    public string DefaultValue
    {
        get => defaultValue;
        set => defaultValue = value;
    }

    public string Value
    {
        get => fieldValue;
        set
        {
            // Uses SetFormFieldValue with the new value rather than UpdateFormField. The local
            // copy is stored first, whether or not the field is bound.
            fieldValue = value;
            if (DocumentId != null && Editor != null) Editor.SetFormFieldValue(DocumentId, this, value);
        }
    }

    public IFormEditor Editor
    {
        get => editor;
        // Setting this does not itself call the editor. Each widget is cast to IDocumentBound, so
        // a widget that does not implement it throws InvalidCastException here.
        set
        {
            editor = value;
            foreach (var widget in Widgets) ((IDocumentBound)widget).Editor = value;
        }
    }

    public IronSoftware.IDocumentId DocumentId
    {
        get => documentId;
        set
        {
            // Only widgets already in the list get the new id. Widgets added later keep whatever
            // id they had.
            documentId = value;
            foreach (var widget in Widgets) widget.DocumentId = value;
        }
    }

    public uint ObjNum
    {
        get => objNum;
        set => objNum = value;
    }

    /// <summary>
    /// With an empty Widgets list the getter returns a ConstantTable value and the setter does
    /// nothing. Otherwise both use only the first widget and never call the editor.
    /// </summary>
    public uint PageIndex
    {
        get => Widgets.Count == 0 ? (uint)ConstantTable.Int32(1) : Widgets.First().PageIndex;
        set
        {
            if (Widgets.Count != 0) Widgets.First().PageIndex = value;
        }
    }

    /// <summary>
    /// A fixed ConstantTable value, the same for every instance.
    /// </summary>
    public DocumentObjectType Type => (DocumentObjectType)ConstantTable.Int32(65);

    public double X
    {
        // Follows the PageIndex rule. With no widgets the getter returns ConstantTable.Double(17)
        // and the setter is ignored. Y, Width and Height below behave the same way.
        get => Widgets.Count == 0 ? ConstantTable.Double(17) : ((IBoundingBox)Widgets.First()).X;
        set
        {
            if (Widgets.Count != 0) ((IBoundingBox)Widgets.First()).X = value;
        }
    }

    public double Y
    {
        get => Widgets.Count == 0 ? ConstantTable.Double(17) : ((IBoundingBox)Widgets.First()).Y;
        set
        {
            if (Widgets.Count != 0) ((IBoundingBox)Widgets.First()).Y = value;
        }
    }

    public double Width
    {
        get => Widgets.Count == 0 ? ConstantTable.Double(17) : ((IBoundingBox)Widgets.First()).Width;
        set
        {
            if (Widgets.Count != 0) ((IBoundingBox)Widgets.First()).Width = value;
        }
    }

    public double Height
    {
        get => Widgets.Count == 0 ? ConstantTable.Double(17) : ((IBoundingBox)Widgets.First()).Height;
        set
        {
            if (Widgets.Count != 0) ((IBoundingBox)Widgets.First()).Height = value;
        }
    }

    private System.Collections.Generic.List<IFormWidget> widgets = new();
    private System.Collections.Generic.List<string> options = new();

    /// <summary>
    /// Builds a copy of another field. Options start empty and DefaultValue stays null because
    /// neither is copied.
    /// </summary>
    internal FormField(IFormField source)
    {
        // Widgets must be filled before Editor and DocumentId are assigned, because those setters
        // only reach widgets already in the list. CloneWidget makes this new field the Parent of
        // each clone.
        Widgets = source.Widgets.Select(CloneWidget).Cast<IFormWidget>().ToList();
        Editor = ((IDocumentBound)source).Editor;
        fieldType = source.FieldType;
        flags = source.Flags;
        name = source.Name;
        fieldIndex = source.FieldIndex;
        // The value fields below go straight to their backing fields, so copying never fires an
        // editor update even once Editor and DocumentId are set.
        ObjNum = source.ObjNum;
        DocumentId = source.DocumentId;
        FullName = source.FullName;
        fieldValue = source.Value;
    }

    /// <summary>
    /// Builds a field bound to a document but with no editor, so its setters stay local until
    /// Editor is assigned.
    /// </summary>
    internal FormField(IronSoftware.IDocumentId ownerDocumentId, uint objectNumber, string qualifiedName, string initialValue, System.Collections.Generic.IEnumerable<IFormWidget> initialWidgets)
    {
        // Replaces the lists already created by the field initializers.
        widgets = new();
        options = new();
        // Written to the backing field, which skips the DocumentId setter's loop over widgets. The
        // ForEach below sets each widget's id and Parent itself.
        documentId = ownerDocumentId;
        ObjNum = objectNumber;
        fieldType = "Widget";
        name = qualifiedName;
        FullName = qualifiedName;
        fieldValue = initialValue;
        Widgets.AddRange(initialWidgets);
        Widgets.ForEach(widget =>
        {
            widget.Parent = this;
            widget.DocumentId = ownerDocumentId;
        });
    }

    /// <summary>
    /// Builds an unbound field with a single new widget holding the given page and box. For
    /// example, X on the new field then returns the x passed here, read back from that widget.
    /// </summary>
    public FormField(string qualifiedName, string initialValue, uint pageIndex, double x, double y, double width, double height)
    {
        fieldType = "Widget";
        name = qualifiedName;
        FullName = qualifiedName;
        fieldValue = initialValue;
        var widget = new FormWidget
        {
            PageIndex = pageIndex,
            X = x,
            Y = y,
            Width = width,
            Height = height
        };
        widget.Parent = this;
        Widgets.Add(widget);
    }

    /// <summary>
    /// Copies the widget through FormWidget's copy constructor and re-parents it to this field.
    /// </summary>
    private FormWidget CloneWidget(IFormWidget source)
    {
        return new FormWidget(source)
        {
            Parent = this
        };
    }
}

/// <summary>
/// Maps field-type names to PdfFieldKind with Aliases, which ignores case, and maps each kind back
/// to one canonical name with Names, indexed by the enum's integer value.
/// </summary>
internal static class PdfFieldTypeNames
{
    internal static System.Collections.Generic.Dictionary<string, PdfFieldKind> Aliases;
    internal static string[] Names;

    /// <summary>
    /// Several aliases share a kind, so different inputs can give the same name. An unknown name
    /// throws PdfDocumentException, and a null name makes the dictionary throw
    /// ArgumentNullException.
    /// </summary>
    public static string Normalize(string typeName)
    {
        if (Aliases.TryGetValue(typeName, out var kind))
        {
            return Names[(int)kind];
        }

        throw new PdfDocumentException("The given field type '" + typeName +
                            "' could not be mapped to the PDF field type. Please check the PDF document is correct.");
    }

    /// <summary>
    /// A kind with no slot assigned in the static constructor gives null. A value past the array's
    /// length throws IndexOutOfRangeException.
    /// </summary>
    public static string ToName(this PdfFieldKind kind)
    {
        return Names[(int)kind];
    }

    static PdfFieldTypeNames()
    {
        // If two keys here ever compare equal ignoring case, Add throws, and the type then fails
        // to initialise with a TypeInitializationException.
        Aliases = new System.Collections.Generic.Dictionary<string, PdfFieldKind>(System
            .StringComparer.OrdinalIgnoreCase)
        {
            { StringTable.Get(57625), (PdfFieldKind)ConstantTable.Int32(3) },
            { StringTable.Get(57702), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(57719), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(57673), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(57764), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(57832), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(57853), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(57810), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(57821), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(57371), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(57524), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(57584), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(57547), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(57559), (PdfFieldKind)ConstantTable.Int32(3) },
            { StringTable.Get(59177), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(59192), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(59158), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(59251), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(59219), (PdfFieldKind)ConstantTable.Int32(1) },
            { StringTable.Get(59229), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(59313), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(59279), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(59365), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(59387), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60718), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60734), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60682), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60775), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60792), (PdfFieldKind)ConstantTable.Int32(1) },
            { StringTable.Get(60749), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60845), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60823), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60916), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60891), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60461), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60419), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60428), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60519), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60534), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60492), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60576), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60602), (PdfFieldKind)ConstantTable.Int32(1) },
            { StringTable.Get(60555), (PdfFieldKind)ConstantTable.Int32(1) },
            { StringTable.Get(60560), (PdfFieldKind)ConstantTable.Int32(0) },
            { StringTable.Get(60640), (PdfFieldKind)ConstantTable.Int32(2) },
            { StringTable.Get(60665), (PdfFieldKind)ConstantTable.Int32(4) },
            { StringTable.Get(60622), (PdfFieldKind)ConstantTable.Int32(3) },
            { StringTable.Get(60628), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(4901), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(4920), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(4879), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(4888), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(4979), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(4933), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(4948), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(5034), (PdfFieldKind)ConstantTable.Int32(57) },
            { StringTable.Get(5044), (PdfFieldKind)ConstantTable.Int32(65) },
            { StringTable.Get(5000), (PdfFieldKind)ConstantTable.Int32(52) },
            { StringTable.Get(5016), (PdfFieldKind)ConstantTable.Int32(53) },
            { StringTable.Get(5089), (PdfFieldKind)ConstantTable.Int32(53) },
            { StringTable.Get(5096), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(5109), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(5060), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(5079), (PdfFieldKind)ConstantTable.Int32(19) },
            { StringTable.Get(4645), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4625), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4705), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4717), (PdfFieldKind)ConstantTable.Int32(19) },
            { StringTable.Get(4735), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4684), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4779), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4798), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4755), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4842), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4861), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4816), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4392), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4412), (PdfFieldKind)ConstantTable.Int32(19) },
            { StringTable.Get(4364), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4455), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4476), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4444), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4538), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4496), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4588), (PdfFieldKind)ConstantTable.Int32(19) },
            { StringTable.Get(4551), (PdfFieldKind)ConstantTable.Int32(64) },
            { StringTable.Get(4573), (PdfFieldKind)ConstantTable.Int32(67) },
            { StringTable.Get(4157), (PdfFieldKind)ConstantTable.Int32(33) },
            { StringTable.Get(4116), (PdfFieldKind)ConstantTable.Int32(50) }
        };
        // Array length comes from ConstantTable. Slots not assigned below stay null, so ToName
        // returns null for those kinds.
        var names = new string[ConstantTable.Int32(66)];
        names[ConstantTable.Int32(1)] = StringTable.Get(59219);
        names[ConstantTable.Int32(0)] = StringTable.Get(59365);
        names[ConstantTable.Int32(2)] = StringTable.Get(59387);
        names[ConstantTable.Int32(4)] = StringTable.Get(60718);
        names[ConstantTable.Int32(3)] = StringTable.Get(60622);
        names[ConstantTable.Int32(57)] = StringTable.Get(4879);
        names[ConstantTable.Int32(65)] = StringTable.Get(4979);
        names[ConstantTable.Int32(52)] = StringTable.Get(4948);
        names[ConstantTable.Int32(19)] = StringTable.Get(5079);
        names[ConstantTable.Int32(64)] = StringTable.Get(5096);
        names[ConstantTable.Int32(67)] = StringTable.Get(5109);
        names[ConstantTable.Int32(33)] = StringTable.Get(5060);
        names[ConstantTable.Int32(53)] = StringTable.Get(5016);
        names[ConstantTable.Int32(50)] = StringTable.Get(4116);
        // Published only after every slot is filled.
        Names = names;
    }
}

internal static class ImageExtensions
{
    /// <summary>
    /// Swaps the byte at each pixel's start with the byte a fixed offset further on. The row length
    /// is derived from the buffer length, so padding at the end of a row is allowed and left
    /// untouched. For example, 1200 bytes with height 10 gives 120-byte rows. With width 25 and 4
    /// bytes per pixel, the first 100 bytes of each row are processed and the last 20 are skipped.
    /// A height of zero throws DivideByZeroException.
    /// </summary>
    internal static void SwapRedAndBlue(byte[] pixels, int width, int height, int bytesPerPixel = 4)
    {
        var rowLength = pixels.Length / height;
        // The start row and step both come from ConstantTable, so which rows are visited depends
        // on those values.
        for (var row = ConstantTable.Int32(1); row < height; row += ConstantTable.Int32(0))
        {
            var rowStart = rowLength * row;
            for (int rowEnd = rowStart + width * bytesPerPixel, index = rowStart; index < rowEnd; index += bytesPerPixel)
            {
                // Both refs point into the array, and the two values are read before either write,
                // so the swap needs no other temporary.
                ref var first = ref pixels[index];
                ref var third = ref pixels[index + ConstantTable.Int32(2)];
                var thirdValue = pixels[index + ConstantTable.Int32(2)];
                var firstValue = pixels[index];
                first = thirdValue;
                third = firstValue;
            }
        }
    }

    /// <summary>
    /// Copies the image into a managed array of Width × Height × SizeOf&lt;Rgba32&gt; bytes, swaps
    /// channels in place, then copies into memory from AllocHGlobal. The caller owns the returned
    /// pointer and must release it with Marshal.FreeHGlobal.
    /// </summary>
    internal static nint ToUnmanagedBuffer(this SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
    {
        var pixels = new byte[image.Width * image.Height *
                           System.Runtime.CompilerServices.Unsafe.SizeOf<SixLabors.ImageSharp.PixelFormats.Rgba32>()];
        image.CopyPixelDataTo(pixels);
        SwapRedAndBlue(pixels, image.Width, image.Height, ConstantTable.Int32(3));
        var buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(pixels.Length);
        // The source start index comes from ConstantTable, while the byte count is the full array
        // length.
        System.Runtime.InteropServices.Marshal.Copy(pixels, ConstantTable.Int32(1), buffer, pixels.Length);
        return buffer;
    }

    /// <summary>
    /// Integer arithmetic: width times BitsPerPixel plus one constant, divided by a second and
    /// scaled by a third. The division truncates, so the added constant decides how a partial unit
    /// is rounded.
    /// </summary>
    internal static int GetStride(this SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
    {
        return ConstantTable.Int32(3) * ((image.Width * image.PixelType.BitsPerPixel + ConstantTable.Int32(16)) / ConstantTable.Int32(17));
    }

    /// <summary>
    /// Reads the alpha byte of each pixel, row by row, from a clone that is disposed afterwards.
    /// The list is pre-sized to Width × Height entries.
    /// </summary>
    internal static byte[] GetAlphaChannel(this SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
    {
        var collector = new AlphaCollector
        {
            Alpha = new(image.Width * image.Height)
        };
        using (var source = image.CloneAs<SixLabors.ImageSharp.PixelFormats.Rgba32>())
        {
            source.ProcessPixelRows(new SixLabors.ImageSharp.PixelAccessorAction<SixLabors.ImageSharp.PixelFormats.Rgba32>(collector.Collect));
            return collector.Alpha.ToArray();
        }
    }

    /// <summary>
    /// Encodes the whole image as BMP into memory and returns the bytes. The stream is disposed
    /// after the copy is taken.
    /// </summary>
    internal static byte[] ToBmpBytes(this SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
    {
        using (var stream = new MemoryStream())
        {
            image.Save(stream, new SixLabors.ImageSharp.Formats.Bmp.BmpEncoder());
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Holds the list so its Collect method can be passed to ProcessPixelRows as a
    /// PixelAccessorAction.
    /// </summary>
    private sealed class AlphaCollector
    {
        public System.Collections.Generic.List<byte> Alpha;

        public void Collect(SixLabors.ImageSharp.PixelAccessor<SixLabors.ImageSharp.PixelFormats.Rgba32> accessor)
        {
            // The row and column loops take their start and step from ConstantTable, like
            // SwapRedAndBlue.
            for (var row = ConstantTable.Int32(1); row < accessor.Height; row += ConstantTable.Int32(0))
            {
                var pixelRow = accessor.GetRowSpan(row);
                for (var column = ConstantTable.Int32(1); column < pixelRow.Length; column += ConstantTable.Int32(0))
                {
                    var pixel = pixelRow[column];
                    Alpha.Add(pixel.A);
                }
            }
        }
    }
}

internal class PdfDateConverter
{
    /// <summary>
    /// Only the four-digit year is required. Every later group matches zero to two digits, so a
    /// bare year matches and leaves the rest empty. The pattern is not anchored, so Match takes the
    /// first place in the text where it fits.
    /// </summary>
    private const string DatePattern =
        @"(D:)?(?<year>\d{4})(?<month>\d{0,2})(?<day>\d{0,2})(?<hour>\d{0,2})(?<minute>\d{0,2})(?<second>\d{0,2})(?<relation>\+|\-|\Z)?(?<off_hour>\d{0,2})?('(?<off_min>\d{0,2})')?";

    public virtual System.TimeSpan GetUtcOffset()
    {
        // BaseUtcOffset leaves daylight saving out; ToPdfDate adds it for the date it formats.
        return System.TimeZoneInfo.Local.BaseUtcOffset;
    }

    public string ToPdfDate(System.DateTime value)
    {
        // A value is converted to local time only when its Kind equals the ConstantTable value.
        // Otherwise it is formatted as given.
        var local = (int)value.Kind == ConstantTable.Int32(0) ? value.ToLocalTime() : value;
        // The offset comes from the overridable method, plus any daylight saving adjustment in
        // effect at the value being formatted.
        var offset = GetUtcOffset() + (System.TimeZoneInfo.Local.GetUtcOffset(local) - System.TimeZoneInfo.Local.BaseUtcOffset);
        var datePart = local.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        // The suffix is "Z" when TotalMinutes equals the ConstantTable value. Otherwise it is a
        // sign, then two-digit hours and minutes each followed by an apostrophe. For example, an
        // offset of 5 h 30 min on the '+' branch is written +05'30'.
        var offsetPart = offset.TotalMinutes == ConstantTable.Double(11) ? "Z" : (offset.TotalMinutes >= ConstantTable.Double(11) ? "+" : "-") + Math.Abs(offset.Hours).ToString("D2") + "'" + Math.Abs(offset.Minutes).ToString("D2") + "'";

        return "D:" + datePart + offsetPart;
    }

    /// <summary>
    /// Builds a new Regex on each call.
    /// </summary>
    public System.DateTime ParsePdfDate(string text)
    {
        var regex = new System.Text.RegularExpressions.Regex(DatePattern);
        var match = regex.Match(text);

        if (!match.Success) throw new System.FormatException("Pdf dateTime string '" + text + "' doesn't match to regex pattern");

        // int.Parse cannot fail here because the pattern only matches four digits. The TryParse
        // calls leave 0 for any empty group.
        var year = int.Parse(match.Groups["year"].Value);
        int.TryParse(match.Groups["month"].Value, out var month);
        int.TryParse(match.Groups["day"].Value, out var day);
        int.TryParse(match.Groups["hour"].Value, out var hour);
        int.TryParse(match.Groups["minute"].Value, out var minute);
        int.TryParse(match.Groups["second"].Value, out var second);
        int.TryParse(match.Groups["off_hour"].Value, out var offsetHour);
        int.TryParse(match.Groups["off_min"].Value, out var offsetMinute);
        var relation = match.Groups["relation"].Value;
        // The numbers are read in the Gregorian calendar whatever the current culture. A month,
        // day or time value out of range throws
        // ArgumentOutOfRangeException.
        var date = new System.DateTime(year, Math.Max(month, 1), Math.Max(day, 1), hour, minute, second, System.Globalization.CultureInfo.InvariantCulture.Calendar);

        // The sign group picks the parsed offset, which is subtracted, so the result is UTC. A "Z"
        // or the end of the text gives no offset. The result has DateTimeKind.Unspecified.
        return date - (relation switch
        {
            "-" => new System.TimeSpan(offsetHour * -1, offsetMinute * -1, ConstantTable.Int32(1)),
            "+" => new System.TimeSpan(offsetHour, offsetMinute, ConstantTable.Int32(1)),
            _ => System.TimeSpan.Zero
        });
    }
}

/// <summary>
/// Chooses between two ConstantTable values by comparing IntPtr.Size, which is fixed for the
/// running process, with a third.
/// </summary>
internal static class PlatformInfo
{
    internal static int GetProcessBitness()
    {
        return IntPtr.Size != ConstantTable.Int32(3) ? ConstantTable.Int32(1093) : ConstantTable.Int32(1094);
    }
}

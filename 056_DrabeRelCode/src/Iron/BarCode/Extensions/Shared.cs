/*
 * Turns native annotation records read from unmanaged memory into managed annotation objects, and
 * also defines a plain value holder for the orrbjz members. AnnotationFactory copies the structure
 * at a pointer into an orrbkf value and picks a subclass by its cimqar subtype field. Each
 * subclass passes that record to the PdfAnnotation base constructor, which fills the shared
 * fields, and then reads one extra string of its own. Every annotation type also has a constructor
 * taking plain values, where null strings become empty ones. StrikeoutAnnotation additionally
 * carries a static table that maps one set of integer codes to another.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;
namespace Iron.BarCode.Extensions;
/// <summary>
/// Holds values for the orrbjz members. Five integers, two orrbka values and two links are readonly
/// fields that no constructor of this class assigns, so they keep their defaults of zero or null.
/// The state, the second link, the number and the four strings can be replaced at any time through
/// their setters.
/// </summary>
[Browsable(false)]
[Bindable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
internal class PlaceholderObject : orrbjz
{
    private readonly int firstNumber;

    private readonly int secondNumber;

    private readonly int thirdNumber;

    private readonly int fourthNumber;

    private readonly int fifthNumber;

    private readonly orrbka firstKind;

    /// <summary>
    /// Backs oexyec and, unlike the readonly fields above, can change after construction.
    /// </summary>
    private orrbjy state;

    private readonly orrbjz firstLink;

    private orrbjz secondLink;

    private string firstText;

    private string secondText;

    private int number;

    private readonly orrbjz thirdLink;

    private readonly orrbka secondKind;

    private string thirdText;

    private string fourthText;

    /// <inheritdoc/>
    public int oexydw => firstNumber;

    /// <inheritdoc/>
    public int oexydx => secondNumber;

    /// <inheritdoc/>
    public int oexydy => thirdNumber;

    /// <inheritdoc/>
    public int oexydz => fourthNumber;

    /// <inheritdoc/>
    public int oexyea => fifthNumber;

    /// <inheritdoc/>
    public orrbka oexyeb => firstKind;

    /// <inheritdoc/>
    public orrbjy oexyec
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

    /// <inheritdoc/>
    public orrbjz oexyed => firstLink;

    /// <inheritdoc/>
    public orrbjz oexyee
    {
        get
        {
            return secondLink;
        }
        set
        {
            secondLink = value;
        }
    }

    /// <inheritdoc/>
    public string oexyef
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

    /// <inheritdoc/>
    public string oexyeg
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

    /// <inheritdoc/>
    public int oexyeh
    {
        get
        {
            return number;
        }
        set
        {
            number = value;
        }
    }

    /// <inheritdoc/>
    public orrbjz oexyei => thirdLink;

    /// <inheritdoc/>
    public orrbka oexyej => secondKind;

    /// <inheritdoc/>
    public string oexyek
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

    /// <inheritdoc/>
    public string oexyel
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
}
internal class AnnotationFactory
{
    /// <summary>
    /// Copies the unmanaged structure at pointer into a managed orrbkf with Marshal.PtrToStructure
    /// and then dispatches on it. The pointer must address a readable instance of that layout,
    /// because the copy is made before any field is inspected.
    /// </summary>
    public static PdfAnnotation FromPointer(nint pointer)
    {
        var native = (orrbkf)Marshal.PtrToStructure(pointer, typeof(orrbkf));
        return FromNative(native);
    }

    /// <summary>
    /// Chooses the class from the subtype. Link, squiggly and strikeout records get their own
    /// classes, which also read one extra string. Any other value becomes a GenericAnnotation,
    /// because casting the integer to orrbkc accepts numbers that no named member has.
    /// </summary>
    public static PdfAnnotation FromNative(orrbkf native)
    {
        PdfAnnotation annotation;

        switch ((orrbkc)native.cimqar)
        {
            case orrbkc.pdfAnnotationSubtypeLink:
                annotation = new LinkAnnotation(native);
                break;
            case orrbkc.pdfAnnotationSubtypeSquiggly:
                annotation = new SquigglyAnnotation(native);
                break;
            case orrbkc.pdfAnnotationSubtypeStrikeout:
                annotation = new StrikeoutAnnotation(native);
                break;
            default:
                annotation = new GenericAnnotation(native);
                break;
        }

        return annotation;
    }
}
/// <summary>
/// Base for all annotations. Its setters are private, so every value except IsGenerated is fixed
/// once one of the two constructors has run.
/// </summary>
internal abstract class PdfAnnotation
{
    private orrbkc subtype;

    private Rectangle bounds;

    private Color color;

    private string fallbackText;

    private string text;

    private bool isGenerated;

    /// <summary>
    ///     The subtype of this annotation.
    ///     </summary>
    public orrbkc Subtype
    {
        get
        {
            return subtype;
        }
        private set
        {
            subtype = value;
        }
    }

    /// <summary>
    ///     The bounding box of this annotation.
    ///     </summary>
    public Rectangle Bounds
    {
        get
        {
            return bounds;
        }
        private set
        {
            bounds = value;
        }
    }

    /// <summary>
    ///     The color of this annotation.
    ///     </summary>
    public Color Color
    {
        get
        {
            return color;
        }
        private set
        {
            color = value;
        }
    }

    public string FallbackText
    {
        get
        {
            return fallbackText;
        }
        private set
        {
            fallbackText = value;
        }
    }

    public string Text
    {
        get
        {
            return text;
        }
        private set
        {
            text = value;
        }
    }

    public bool IsGenerated
    {
        get
        {
            return isGenerated;
        }
        set
        {
            isGenerated = value;
        }
    }

    /// <summary>
    /// Fills the shared fields from a native record. Bounds go through orrbie.jtilkp, color goes
    /// through orrbic.ltuvbm, and the text and fallback pointers become managed strings.
    /// </summary>
    internal PdfAnnotation(orrbkf native)
    {
        Subtype = (orrbkc)native.cimqar;
        Bounds = orrbie.jtilkp(native.cimqas);
        Color = orrbic.ltuvbm(native.cimqat);
        Text = StringMarshaler.PointerToString(native.cimqav);
        FallbackText = StringMarshaler.PointerToString(native.cimqau);
        // Both sides are compared as unsigned numbers, so IsGenerated is true only when cimqaz is
        // larger than the constant at index 1 of EncodedConstants. A negative cimqaz turns into a
        // large unsigned value here. The first call also triggers loading of the whole constant
        // table.
        IsGenerated = (uint)native.cimqaz > (uint)EncodedConstants.GetInt32(1);
    }

    /// <summary>
    /// Builds an annotation from plain values. A null text or fallback text is stored as an empty
    /// string, so both are non-null on this path, while bounds and color are stored as given.
    /// </summary>
    internal PdfAnnotation(orrbkc subtype, Rectangle bounds, Color color, string text, string fallbackText, bool isGenerated)
    {
        Subtype = subtype;
        Bounds = bounds;
        Color = color;
        Text = text ?? string.Empty;
        FallbackText = fallbackText ?? string.Empty;
        IsGenerated = isGenerated;
    }
}
internal sealed class GenericAnnotation : PdfAnnotation
{
    internal GenericAnnotation(orrbkf native)
        : base(native)
    {
    }

    public GenericAnnotation(orrbkc subtype, Rectangle bounds, Color color, string text, string fallbackText, bool isGenerated)
        : base(subtype, bounds, color, text, fallbackText, isGenerated)
    {
        // Rejects the three subtypes that have dedicated classes. The base constructor has already
        // run when this throws, but the object never escapes. FromNative never sends these
        // subtypes to the native constructor either.
        if (subtype is orrbkc.pdfAnnotationSubtypeLink or orrbkc.pdfAnnotationSubtypeSquiggly or orrbkc.pdfAnnotationSubtypeStrikeout)
        {
            throw new ArgumentOutOfRangeException("subtype", $"Subtypes of value '{subtype}' must be of type {subtype}, not the generic annotation type.");
        }
    }
}
internal class LinkAnnotation : PdfAnnotation
{
    private string uri;

    /// <summary>
    ///     The URI of this link annotation.
    ///     </summary>
    public string Uri
    {
        get
        {
            return uri;
        }
        private set
        {
            uri = value;
        }
    }

    /// <summary>
    /// Reads the URI from the cimqay pointer after the base constructor has set the shared fields.
    /// </summary>
    internal LinkAnnotation(orrbkf native)
        : base(native)
    {
        Uri = StringMarshaler.PointerToString(native.cimqay);
    }

    /// <summary>
    /// Fixes the subtype to link and stores a null uri as an empty string.
    /// </summary>
    public LinkAnnotation(Rectangle bounds, Color color, string text, string fallbackText, string uri, bool isGenerated)
        : base(orrbkc.pdfAnnotationSubtypeLink, bounds, color, text, fallbackText, isGenerated)
    {
        Uri = uri ?? string.Empty;
    }
}
internal class SquigglyAnnotation : PdfAnnotation
{
    private string squigglyText;

    /// <summary>
    ///     The underlying text of this squiggly annotation.
    ///     </summary>
    public string SquigglyText
    {
        get
        {
            return squigglyText;
        }
        private set
        {
            squigglyText = value;
        }
    }

    /// <summary>
    /// Reads the extra text from cimqaw once the shared fields are set.
    /// </summary>
    internal SquigglyAnnotation(orrbkf native)
        : base(native)
    {
        SquigglyText = StringMarshaler.PointerToString(native.cimqaw);
    }

    /// <summary>
    /// Fixes the subtype to squiggly and stores a null text as an empty string.
    /// </summary>
    public SquigglyAnnotation(Rectangle bounds, Color color, string text, string fallbackText, string squigglyText, bool isGenerated)
        : base(orrbkc.pdfAnnotationSubtypeSquiggly, bounds, color, text, fallbackText, isGenerated)
    {
        SquigglyText = squigglyText ?? string.Empty;
    }
}
internal class StrikeoutAnnotation : PdfAnnotation
{
    private string strikeoutText;

    /// <summary>
    ///     The underlying text of this strikethrough annotation.
    ///     </summary>
    public string StrikeoutText
    {
        get
        {
            return strikeoutText;
        }
        private set
        {
            strikeoutText = value;
        }
    }

    /// <summary>
    /// Reads the extra text from cimqax once the shared fields are set.
    /// </summary>
    internal StrikeoutAnnotation(orrbkf native)
        : base(native)
    {
        StrikeoutText = StringMarshaler.PointerToString(native.cimqax);
    }

    /// <summary>
    /// Fixes the subtype to strikeout and stores a null text as an empty string.
    /// </summary>
    public StrikeoutAnnotation(Rectangle bounds, Color color, string text, string fallbackText, string strikeoutText, bool isGenerated)
        : base(orrbkc.pdfAnnotationSubtypeStrikeout, bounds, color, text, fallbackText, isGenerated)
    {
        StrikeoutText = strikeoutText ?? string.Empty;
    }

    /// <summary>
    /// Looks the code up in a fixed table of fourteen entries, each giving a negative result. For
    /// example, 52 gives -25 and 76 gives -21. Any code not listed, such as 53 or 0, gives -1.
    /// </summary>
    internal static int MapCode(int code)
    {
        int result;
        switch (code)
        {
            case 52:
                result = -25;
                break;
            case 54:
                result = -28;
                break;
            case 64:
                result = -115;
                break;
            case 66:
                result = -116;
                break;
            case 63:
                result = -114;
                break;
            case 68:
                result = -113;
                break;
            case 70:
                result = -12;
                break;
            case 57:
                result = -14;
                break;
            case 71:
                result = -7;
                break;
            case 61:
                result = -118;
                break;
            case 65:
                result = -121;
                break;
            case 72:
                result = -122;
                break;
            case 75:
                result = -124;
                break;
            case 76:
                result = -21;
                break;
            default:
                result = -1;
                break;
        }

        return result;
    }
}

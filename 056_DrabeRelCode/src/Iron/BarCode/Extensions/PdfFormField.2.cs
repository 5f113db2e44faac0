/*
 * Two PDF text form field types, single-line and multiline, that hold a field's name, value, flags
 * and appearance and own a list of widgets carrying the on-page geometry. Each can be built from
 * an IPdfFormFieldBuilder by copying its widgets, from a document id plus existing widgets, or
 * from a name and a rectangle that makes one new widget. Once both DocumentId and DocumentModifier
 * are set, most setters push the change to the document through UpdateFormField, while Value goes
 * through SetFormFieldValue instead. Position and size are read from and written to the first
 * widget only.
 */
using IronSoftware;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Single-line text field whose Type is always Text. Both classes here implement
/// IPdfFormFieldBuilder themselves, so either can be handed to the other's builder constructor.
/// </summary>
internal class PdfTextField : IPdfFormField, IPdfFormFieldBuilder, IRenderable, IFormFieldInfo, IPageElement
{
    /// <summary>
    /// Together with documentId this gates document updates: the setters below call the modifier
    /// only when both are non-null.
    /// </summary>
    private PdfDocumentModifier documentModifier;
    private PdfDocumentId documentId;
    private string appearance;
    private PdfFormFieldFlags flags;
    private string spanName;
    private int maxLength;
    private string name;
    private string toolTip;
    /// <summary>
    /// In the Value getter the bare name value means this field; in the setter it means the
    /// incoming parameter, hence this.value there.
    /// </summary>
    private string value;
    /// <summary>
    /// Stored only; changing it sends nothing to the document.
    /// </summary>
    private uint objNum;

    /// <summary>
    /// The protected setter replaces the list wholesale; widgets in a new list do not receive the
    /// modifier or document id until those properties are set again, because only their setters
    /// push values down.
    /// </summary>
    public List<IPdfFormFieldWidget> Widgets
    {
        get { return widgets; }
        protected set { widgets = value; }
    }

    public List<string> Choices
    {
        get { return choices; }
        protected set { choices = value; }
    }

    public PdfDocumentModifier DocumentModifier
    {
        get { return documentModifier; }
        set
        {
            documentModifier = value;
            // Only widgets already in the list get the modifier; widgets added afterwards keep
            // whatever they had.
            foreach (var widget in Widgets)
                widget.DocumentModifier = value;
        }
    }

    public PdfDocumentId DocumentId
    {
        get { return documentId; }
        set
        {
            documentId = value;
            foreach (var widget in Widgets)
                widget.DocumentId = value;
        }
    }

    public string Appearance
    {
        get { return appearance; }
        set
        {
            appearance = value;
            // Before the field is attached, meaning both DocumentId and DocumentModifier are set,
            // the change is only kept locally.
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public PdfFormFieldFlags Flags
    {
        get { return flags; }
        set
        {
            flags = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string FieldTypeCode
    {
        // A fixed entry per class; the multiline class returns a different entry.
        get { return EncodedStrings.Get(60542); }
    }

    public string SpanName
    {
        get { return spanName; }
        protected set { spanName = value; }
    }

    public int MaxLength
    {
        get { return maxLength; }
        set
        {
            maxLength = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string Name
    {
        get { return name; }
        set
        {
            name = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string TypeName
    {
        get { return EncodedStrings.Get(60624); }
    }

    public bool IsReadOnly
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.ReadOnly); }
        set
        {
            // Sets or clears only the ReadOnly bit and keeps the others, e.g. flags ReadOnly|Comb
            // with false become Comb; the assignment runs through the Flags setter.
            if (value)
                Flags |= PdfFormFieldFlags.ReadOnly;
            else
                Flags &= ~PdfFormFieldFlags.ReadOnly;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string ToolTip
    {
        get { return toolTip; }
        // Only the local field changes; no document update is sent.
        set { toolTip = value; }
    }

    public PdfFormFieldType Type
    {
        get { return PdfFormFieldType.Text; }
    }

    public string Value
    {
        get { return value; }
        set
        {
            // Sends the new value itself to SetFormFieldValue together with this field, rather
            // than calling UpdateFormField.
            this.value = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.SetFormFieldValue(DocumentId, this, value);
        }
    }

    public uint ObjNum
    {
        get { return objNum; }
        set { objNum = value; }
    }

    public uint PageIndex
    {
        get
        {
            // With no widgets a fixed fallback from EncodedNumbers is returned instead of reading
            // a widget.
            if (Widgets.Count == 0)
                return (uint)EncodedNumbers.GetInt32(1);
            // A field with several widgets reports only the first one's page.
            return Widgets.First().PageIndex;
        }
        set
        {
            // Setting the page on a field without widgets is silently ignored.
            if (Widgets.Count != 0)
                Widgets.First().PageIndex = value;
        }
    }

    public double Left
    {
        get
        {
            // Same rule as PageIndex: a fixed fallback with no widgets, else the first widget;
            // Top, Width and Height below share the same fallback entry.
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Left;
        }
        set
        {
            // Example: with two widgets at Left 10 and 200, setting 50 moves only the first, and
            // Left then reads 50.
            if (Widgets.Count != 0)
                Widgets.First().Left = value;
        }
    }

    public double Top
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Top;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Top = value;
        }
    }

    public double Width
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Width;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Width = value;
        }
    }

    public double Height
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Height;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Height = value;
        }
    }

    /// <summary>
    /// Field initializers run before any constructor body, so the list already exists when the
    /// public constructor calls Widgets.Add.
    /// </summary>
    private List<IPdfFormFieldWidget> widgets = new List<IPdfFormFieldWidget>();
    private List<string> choices = new List<string>();

    /// <summary>
    /// Each builder widget is turned into a new PdfFormFieldWidget pointing to this field, rather
    /// than reusing the builder's widget instances.
    /// </summary>
    internal PdfTextField(IPdfFormFieldBuilder builder)
    {
        Widgets = builder.Widgets.Select(CreateWidget).Cast<IPdfFormFieldWidget>().ToList();
        // Goes through the property setter after Widgets is assigned, so the copied widgets get
        // this modifier too.
        DocumentModifier = builder.DocumentModifier;
        // Backing fields are written directly, so copying them sends no UpdateFormField call.
        appearance = builder.Appearance;
        flags = builder.Flags;
        name = builder.Name;
        ObjNum = builder.ObjNum;
        maxLength = builder.MaxLength;
        // The property setter passes the document id to every copied widget as well.
        DocumentId = builder.DocumentId;
        SpanName = builder.SpanName;
        // The value is copied without SetFormFieldValue, so the document is not asked to write it.
        value = builder.Value;
    }

    /// <summary>
    /// Uses the caller's widget instances as given, not copies, pointing each back to this field
    /// and document id; DocumentModifier stays null, so setters reach the document only after it is
    /// assigned.
    /// </summary>
    internal PdfTextField(
        PdfDocumentId pdfDocId, uint objNum, string name, string val, IEnumerable<IPdfFormFieldWidget> widgets)
    {
        Widgets = new List<IPdfFormFieldWidget>();
        documentId = pdfDocId;
        ObjNum = objNum;
        this.name = name;
        // SpanName starts equal to the name; later Name changes do not update it.
        SpanName = name;
        value = val;
        Widgets.AddRange(widgets);
        Widgets.ForEach(aWidget =>
        {
            aWidget.Field = this;
            aWidget.DocumentId = pdfDocId;
        });
    }

    /// <summary>
    /// Builds an unattached field with one new widget at the given rectangle; Name goes through its
    /// setter, but with DocumentId still null nothing is sent.
    /// </summary>
    public PdfTextField(string name, uint pageIndex, double left, double top, double width, double height)
    {
        Name = name;
        SpanName = name;
        var widget = new PdfFormFieldWidget
        {
            PageIndex = pageIndex,
            Left = left,
            Top = top,
            Width = width,
            Height = height,
        };
        widget.Field = this;
        Widgets.Add(widget);
    }

    /// <summary>
    /// Used by the builder constructor: builds a widget from the source and sets its Field to this
    /// field.
    /// </summary>
    private PdfFormFieldWidget CreateWidget(IPdfFormFieldWidget source)
    {
        var widget = new PdfFormFieldWidget(source);
        widget.Field = this;
        return widget;
    }
}

/// <summary>
/// Text field whose Type is always MultilineText, adding bit-flag toggles for multiline, password,
/// spell check, scrolling and comb.
/// </summary>
internal class PdfMultilineTextField : IPdfFormField, IPdfFormFieldBuilder, IRenderable, IFormFieldInfo, IPageElement
{
    private string appearance;
    private PdfFormFieldFlags flags;
    private string spanName;
    private int maxLength;
    private string name;
    private string toolTip;
    private string value;
    private PdfDocumentModifier documentModifier;
    private PdfDocumentId documentId;
    private uint objNum;

    public List<IPdfFormFieldWidget> Widgets
    {
        get { return widgets; }
        protected set { widgets = value; }
    }

    public List<string> Choices
    {
        get { return choices; }
        protected set { choices = value; }
    }

    public bool IsMultiline
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.Multiline); }
        set
        {
            // Each toggle writes through Flags, so an attached field gets an UpdateFormField; the
            // early return skips the clearing step. E.g. flags Multiline|Password with false
            // become Password.
            if (value)
            {
                Flags |= PdfFormFieldFlags.Multiline;
                return;
            }
            Flags &= ~PdfFormFieldFlags.Multiline;
        }
    }

    public bool IsPassword
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.Password); }
        set
        {
            // Same set-or-clear pattern as IsMultiline, touching only the Password bit.
            if (value)
            {
                Flags |= PdfFormFieldFlags.Password;
                return;
            }
            Flags &= ~PdfFormFieldFlags.Password;
        }
    }

    public string Appearance
    {
        get { return appearance; }
        set
        {
            appearance = value;
            // As in PdfTextField, nothing is sent until both DocumentId and DocumentModifier are
            // set.
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public PdfFormFieldFlags Flags
    {
        get { return flags; }
        set
        {
            flags = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string FieldTypeCode
    {
        // Returns a different encoded entry than the single-line class's FieldTypeCode.
        get { return EncodedStrings.Get(59663); }
    }

    public string SpanName
    {
        get { return spanName; }
        protected set { spanName = value; }
    }

    public int MaxLength
    {
        get { return maxLength; }
        set
        {
            maxLength = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string Name
    {
        get { return name; }
        set
        {
            name = value;
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.UpdateFormField(DocumentId, this);
        }
    }

    public string TypeName
    {
        get { return EncodedStrings.Get(59830); }
    }

    /// <summary>
    /// Sets or clears only the DoNotSpellCheck bit through the Flags setter.
    /// </summary>
    public bool DoNotSpellCheck
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.DoNotSpellCheck); }
        set
        {
            if (value)
            {
                Flags |= PdfFormFieldFlags.DoNotSpellCheck;
                return;
            }
            Flags &= ~PdfFormFieldFlags.DoNotSpellCheck;
        }
    }

    public bool DoNotScroll
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.DoNotScroll); }
        set
        {
            if (value)
            {
                Flags |= PdfFormFieldFlags.DoNotScroll;
                return;
            }
            Flags &= ~PdfFormFieldFlags.DoNotScroll;
        }
    }

    /// <summary>
    /// Sets or clears only the Comb bit; the other flags are kept.
    /// </summary>
    public bool IsComb
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.Comb); }
        set
        {
            if (value)
            {
                Flags |= PdfFormFieldFlags.Comb;
                return;
            }
            Flags &= ~PdfFormFieldFlags.Comb;
        }
    }

    public bool IsReadOnly
    {
        get { return Flags.HasFlag(PdfFormFieldFlags.ReadOnly); }
        set
        {
            // Updates go only through the Flags setter, like the other toggles here.
            if (value)
            {
                Flags |= PdfFormFieldFlags.ReadOnly;
                return;
            }
            Flags &= ~PdfFormFieldFlags.ReadOnly;
        }
    }

    public string ToolTip
    {
        get { return toolTip; }
        // Only the local field changes; no document update is sent.
        set { toolTip = value; }
    }

    public string Value
    {
        get { return value; }
        set
        {
            this.value = value;
            // Passes the new value to SetFormFieldValue instead of calling UpdateFormField.
            if (DocumentId != null && DocumentModifier != null)
                DocumentModifier.SetFormFieldValue(DocumentId, this, value);
        }
    }

    public PdfDocumentModifier DocumentModifier
    {
        get { return documentModifier; }
        set
        {
            documentModifier = value;
            // Pushes the modifier to each widget already in the list; widgets added later do not
            // get it.
            foreach (var widget in Widgets)
                widget.DocumentModifier = value;
        }
    }

    public PdfDocumentId DocumentId
    {
        get { return documentId; }
        set
        {
            documentId = value;
            foreach (var widget in Widgets)
                widget.DocumentId = value;
        }
    }

    public uint ObjNum
    {
        get { return objNum; }
        set { objNum = value; }
    }

    /// <summary>
    /// Position and size use the same first-widget rule and EncodedNumbers fallbacks as in
    /// PdfTextField.
    /// </summary>
    public uint PageIndex
    {
        get
        {
            if (Widgets.Count == 0)
                return (uint)EncodedNumbers.GetInt32(1);
            return Widgets.First().PageIndex;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().PageIndex = value;
        }
    }

    public PdfFormFieldType Type
    {
        get { return PdfFormFieldType.MultilineText; }
    }

    public double Left
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Left;
        }
        // Ignored when the field has no widgets; otherwise only the first widget moves.
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Left = value;
        }
    }

    public double Top
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Top;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Top = value;
        }
    }

    public double Width
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Width;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Width = value;
        }
    }

    public double Height
    {
        get
        {
            if (Widgets.Count == 0)
                return EncodedNumbers.GetDouble(17);
            return Widgets.First().Height;
        }
        set
        {
            if (Widgets.Count != 0)
                Widgets.First().Height = value;
        }
    }

    /// <summary>
    /// Initialized before any constructor body runs, so Widgets.Add in the public constructor has a
    /// list to add to.
    /// </summary>
    private List<IPdfFormFieldWidget> widgets = new List<IPdfFormFieldWidget>();
    private List<string> choices = new List<string>();

    /// <summary>
    /// Like the PdfTextField builder constructor, this copies MaxLength and pushes
    /// DocumentModifier and DocumentId down to every copied widget through the property setters.
    /// </summary>
    internal PdfMultilineTextField(IPdfFormFieldBuilder builder)
    {
        Widgets = builder.Widgets.Select(CreateWidget).Cast<IPdfFormFieldWidget>().ToList();
        DocumentModifier = builder.DocumentModifier;
        appearance = builder.Appearance;
        flags = builder.Flags;
        name = builder.Name;
        maxLength = builder.MaxLength;
        // Backing fields above are written directly, so no UpdateFormField is sent while copying.
        ObjNum = builder.ObjNum;
        DocumentId = builder.DocumentId;
        SpanName = builder.SpanName;
        value = builder.Value;
    }

    /// <summary>
    /// Unlike the single-line version, this also sets a fixed appearance from EncodedStrings;
    /// widgets are used as given and get this field and docId, but no modifier.
    /// </summary>
    internal PdfMultilineTextField(
        PdfDocumentId docId,
        uint objNum,
        string name,
        string mdfrVal,
        IEnumerable<IPdfFormFieldWidget> widgets)
    {
        Widgets = new List<IPdfFormFieldWidget>();
        documentId = docId;
        ObjNum = objNum;
        appearance = EncodedStrings.Get(59838);
        this.name = name;
        // SpanName is seeded from the name and does not follow later Name changes.
        SpanName = name;
        value = mdfrVal;
        Widgets.AddRange(widgets);
        Widgets.ForEach(aWidget =>
        {
            aWidget.Field = this;
            aWidget.DocumentId = docId;
        });
    }

    /// <summary>
    /// Takes an initial value, stored without SetFormFieldValue, and sets an appearance from a
    /// different EncodedStrings entry than the internal constructor.
    /// </summary>
    public PdfMultilineTextField(string name, string mdfrVal, uint pageIndex, double left, double top, double width, double height)
    {
        appearance = EncodedStrings.Get(59886);
        // DocumentId is still null, so the Name setter sends nothing here.
        Name = name;
        SpanName = name;
        value = mdfrVal;
        var widget = new PdfFormFieldWidget
        {
            PageIndex = pageIndex,
            Left = left,
            Top = top,
            Width = width,
            Height = height,
        };
        widget.Field = this;
        Widgets.Add(widget);
    }

    /// <summary>
    /// Builds a widget from the source and sets its Field to this field, for the builder
    /// constructor.
    /// </summary>
    private PdfFormFieldWidget CreateWidget(IPdfFormFieldWidget source)
    {
        var widget = new PdfFormFieldWidget(source);
        widget.Field = this;
        return widget;
    }
}

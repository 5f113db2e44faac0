/*
 * Models PDF form fields in memory: a single-line text field, a drop-down field and the widget
 * annotation that places a field on a page. Each field owns a list of widget annotations and reads
 * and writes its page index and rectangle through the first one, returning 0 when it has none.
 * Once a field has both a document handle and a PdfDocument, setting most properties writes the
 * change back to the document at once. The field setters for Document and DocumentId pass the new
 * value down to every annotation, so each widget's own setters can sync too. Internal constructors
 * copy an existing field or wrap data read from PDFium, and the public ones build a detached field
 * with one widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronSoftware.Pdfium.PdfForm;
using IronSoftware.Pdfium.PdfForm.Widgets;
using IronSoftware.Pdfium.PdfText.FilteredPageText;
using IronSoftware.Pdfium;
using IronSoftware.Pdfium.PdfText;

namespace Iron.BarCode.Extensions
{
    #region FormFillables

    #region Internal implementations of Public Types

    #region FormFieldTypes

    /// <summary>
    /// A simple single line text box form field
    /// </summary>
    internal class TextFormField : ITextFormField, IFormFieldSettable, IFormField, IBoundedObject, IPdfiumConnectible, IDocumentConnected
    {
        /// <summary>
        /// Backing fields. The constructors write them directly, so building a field never triggers
        /// a document update.
        /// </summary>
        PdfDocument internalPDFDocument;
        FPDF_DOCUMENT _DocumentId;
        string fieldAlias;
        FormFieldFlags formFlags;
        string qualifiedFieldName;
        int widgetFlags;
        string fieldName;
        string defaultValue;
        string fieldValue;

        public List<IFormFieldAnnotation> Annotations { get => formFieldAnnotations; protected set => formFieldAnnotations = value; }
        /// <summary>
        /// A new two-entry list is built on every read, so edits to it are lost;
        /// SetInternalSelection indexes into it with 1 to get "ReadOnly".
        /// </summary>
        public List<string> Options => new List<string> { "Disabled", "ReadOnly" };

        public PdfDocument Document
        {
            get => internalPDFDocument;
            set
            {
                internalPDFDocument = value;
                // Passing the document down matters because each widget checks Document on itself
                // before syncing its own edits.
                foreach (var annot in this.Annotations) annot.Document = value;
            }
        }
        public FPDF_DOCUMENT DocumentId
        {
            get => _DocumentId;
            set
            {
                _DocumentId = value;
                foreach (var annot in this.Annotations) annot.DocumentId = value;
            }
        }
        public string AlternativeName
        {
            get => fieldAlias;
            set
            {
                fieldAlias = value;
                // Changes reach the PDF only when both the handle and the document are set; a
                // detached field just keeps the value in memory.
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public FormFieldFlags Flags
        {
            get => formFlags;
            set
            {
                formFlags = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        /// <summary>
        /// A fixed string, the same for both field types.
        /// </summary>
        public string TypeName => "ObjectName";
        public string FieldName
        {
            get => qualifiedFieldName;
            protected set => qualifiedFieldName = value;
        }
        public int WidgetFlags
        {
            get => widgetFlags;
            set
            {
                widgetFlags = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string Name
        {
            get => fieldName;
            set
            {
                fieldName = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string ValueName => "Value";
        public bool ReadOnly
        {
            get => Flags.HasFlag(FormFieldFlags.ReadOnly);
            // Toggles one bit through the Flags setter, which already syncs when connected, and
            // leaves the other flag bits as they were.
            set
            {
                if (value) Flags |= FormFieldFlags.ReadOnly;
                else Flags &= ~FormFieldFlags.ReadOnly;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string DefaultValue
        {
            get => defaultValue;
            set
            {
                defaultValue = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// 0 for editable, 1 for print
        /// </summary>
        public int Editable
        {
            get
            {
                // Case and surrounding spaces are ignored: " Yes " gives 0, while "ReadOnly" or
                // Reset's "not checked" gives 1, and null counts as empty and so as 0.
                string cleanVal = (Value ?? string.Empty).ToLower().Trim();
                if (string.IsNullOrWhiteSpace(cleanVal) || cleanVal == "yes" || cleanVal == "y" || cleanVal == "1" || cleanVal == "true") return 0; //editable
                return 1;  // print
            }
            // Setting goes through SetInternalSelection, so -1 behaves like 1 and any value above
            // 1 throws.
            set => SetInternalSelection(value);
        }
        public FormFieldType Type => FormFieldType.TextField;
        public string Value
        {
            get => fieldValue;
            set
            {
                fieldValue = value;
                // Unlike the other setters, this one calls SetFormFieldValue with the new value
                // instead of UpdateFormField.
                if (DocumentId != null && Document != null) Document.SetFormFieldValue(DocumentId, this, value);
            }
        }

        /// <summary>
        /// A plain property; widgets with no number of their own report this value.
        /// </summary>
        public uint ObjNum { get; set; }
        public uint PageIndex
        {
            get
            {
                // With no widget, the page index and rectangle read as 0 and their setters do
                // nothing; with several widgets, only the first is read or moved.
                if (formFieldAnnotations.Count == 0) return (uint)0;
                return this.formFieldAnnotations.First().PageIndex;
            }
            set { if (formFieldAnnotations.Count != 0) this.formFieldAnnotations.First().PageIndex = value; }
        }
        public double X1
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return this.formFieldAnnotations.First().X1;
            }
            set
            {
                if (formFieldAnnotations.Count != 0) this.formFieldAnnotations.First().X1 = value;
            }
        }
        public double Y1
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return this.formFieldAnnotations.First().Y1;
            }
            set { if (formFieldAnnotations.Count != 0) this.formFieldAnnotations.First().Y1 = value; }
        }
        public double X2
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return this.formFieldAnnotations.First().X2;
            }
            set { if (formFieldAnnotations.Count != 0) this.formFieldAnnotations.First().X2 = value; }
        }
        public double Y2
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return this.formFieldAnnotations.First().Y2;
            }
            set { if (formFieldAnnotations.Count != 0) this.formFieldAnnotations.First().Y2 = value; }
        }

        /// <summary>
        /// Starts empty, so the position getters can count it safely and the PDFium constructor can
        /// append to it.
        /// </summary>
        private List<IFormFieldAnnotation> formFieldAnnotations = new List<IFormFieldAnnotation>();

        /// <summary>
        /// Instantiate a <see cref="TextFormField"/> as a copy of another form field.
        /// This is an internal constructor; please review FormFields directly to manipulate their values.
        /// </summary>
        /// <param name="ff"></param>
        internal TextFormField(IFormField ff)
        {
            // Each widget is copied and re-parented to this field. The initializer runs after the
            // copy constructor, so it replaces the Parent taken from the source. Values go
            // straight into backing fields, so making the copy sends nothing to the document.
            this.Annotations = ff.Annotations.Select(ann => new FormFieldAnnotation(ann) { Parent = this }).Cast<IFormFieldAnnotation>().ToList();
            internalPDFDocument = ff.Document;
            fieldAlias = ff.AlternativeName;
            formFlags = ff.Flags;
            fieldName = ff.Name;
            ObjNum = ff.ObjNum;
            _DocumentId = ff.DocumentId;
            FieldName = ff.FieldName;
            fieldValue = ff.Value;
        }
        /// <summary>
        /// Generates a <see cref="TextFormField"/> from an internal PDFium form field pair.
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="objNum"></param>
        /// <param name="fieldName"></param>
        /// <param name="currentValue"></param>
        /// <param name="annotations"></param>
        internal TextFormField(FPDF_DOCUMENT docId, uint objNum, string fieldName, string currentValue, IEnumerable<IFormFieldAnnotation> annotations)
        {
            // Used for fields read from PDFium. The handle is set but Document stays null, so
            // property changes stay in memory until Document is assigned.
            this._DocumentId = docId;
            this.ObjNum = objNum;
            this.fieldName = fieldName;
            this.FieldName = fieldName;
            this.fieldValue = currentValue;
            this.Annotations.AddRange(annotations);

            // Every widget is pointed at this field and handle after adding, so later widget edits
            // can reach the document once Document is also set.
            this.Annotations.ForEach(annot =>
            {
                annot.Parent = this;
                annot.DocumentId = docId;
            });
        }
        /// <summary>
        /// Creates a Text Form field with a single widget annotation.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <param name="pageIndex"></param>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        public TextFormField(string fieldName, string value, uint pageIndex, double X1, double Y1, double X2, double Y2)
        {
            // Built detached, with no handle and no document, so no setter here or on the widget
            // contacts a PDF. The widget's rectangle and page are filled before Parent is set,
            // when it has neither a parent nor a handle.
            this.fieldName = fieldName;
            this.FieldName = fieldName;
            this.fieldValue = value;
            var initAnnot = new FormFieldAnnotation() { PageIndex = pageIndex, X1 = X1, Y1 = Y1, X2 = X2, Y2 = Y2 };
            initAnnot.Parent = this;
            this.Annotations.Add(initAnnot);
        }

        /// <summary>
        /// Sets the current value of the form field.
        /// </summary>
        /// <param name="value">0 for editable, 1 for print</param>
        /// <exception cref="Exception"></exception>
        public string SetInternalSelection(int value = -1)
        {
            // A negative value means the default of 1. Anything above 1 is rejected, since Options
            // has only two entries: 0 clears the value, which reads as editable, and 1 gives "ReadOnly".
            if (value < 0) value = 1;
            if (value > 1) throw new Exception("Editable accepts only 0 or 1");
            // Value goes through its setter here, so a connected field writes the new text to the
            // document; the returned string is what Editable later reads back.
            Value = value == 0 ? string.Empty : Options[value];
            return Value;
        }
        /// <summary>
        /// Stores the "not checked" text, which Editable then reports as 1.
        /// </summary>
        public void Reset() => Value = _NotChecked;
        /// <summary>
        /// Public and static, so changing it alters what Reset writes for every TextFormField.
        /// </summary>
        public static string _NotChecked = "not checked";
    }

    /// <summary>
    /// A simple drop-down box form field
    /// </summary>
    internal class ComboBoxFormField : IFormFieldSettable, IFormField, IBoundedObject, IPdfiumConnectible, IDocumentConnected
    {
        PdfDocument internalPDFDocument;
        FPDF_DOCUMENT _DocumentId;
        string fieldAlias;
        FormFieldFlags formFlags;
        string qualifiedFieldName;
        int widgetFlags;
        string fieldName;
        string defaultValue;
        string fieldValue;

        public List<IFormFieldAnnotation> Annotations { get => formFieldAnnotations; protected set => formFieldAnnotations = value; }
        /// <summary>
        /// AllowUserTextEntry, Sorted and Combo each toggle one bit through the Flags setter, so
        /// they sync when the field is connected and keep the other bits.
        /// </summary>
        public bool AllowUserTextEntry
        {
            get => Flags.HasFlag(FormFieldFlags.Edit);
            set
            {
                if (value) Flags |= FormFieldFlags.Edit;
                else Flags &= ~FormFieldFlags.Edit;
            }
        }
        public bool Sorted
        {
            get => Flags.HasFlag(FormFieldFlags.Sort);
            set
            {
                if (value) Flags |= FormFieldFlags.Sort;
                else Flags &= ~FormFieldFlags.Sort;
            }
        }
        /// <summary>
        /// Same propagation as the text field: widgets get the document so their own edits can
        /// sync.
        /// </summary>
        public PdfDocument Document
        {
            get => internalPDFDocument;
            set
            {
                internalPDFDocument = value;
                foreach (var annot in this.Annotations) annot.Document = value;
            }
        }
        public FPDF_DOCUMENT DocumentId
        {
            get => _DocumentId;
            set
            {
                _DocumentId = value;
                foreach (var annot in this.Annotations) annot.DocumentId = value;
            }
        }
        /// <summary>
        /// Only replacing the whole list syncs; adding to the returned list changes it in memory
        /// without a document update.
        /// </summary>
        public List<string> Options
        {
            get => choiceOptions;
            set
            {
                choiceOptions = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string AlternativeName
        {
            get => fieldAlias;
            set
            {
                fieldAlias = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public bool Combo
        {
            get => Flags.HasFlag(FormFieldFlags.Combo);
            set
            {
                if (value) Flags |= FormFieldFlags.Combo;
                else Flags &= ~FormFieldFlags.Combo;
            }
        }
        public FormFieldFlags Flags
        {
            get => formFlags;
            set
            {
                formFlags = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string TypeName => "ObjectName";
        public string FieldName
        {
            get => qualifiedFieldName;
            protected set => qualifiedFieldName = value;
        }
        public int WidgetFlags
        {
            get => widgetFlags;
            set
            {
                widgetFlags = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string Name
        {
            get => fieldName;
            set
            {
                fieldName = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string ValueName => "Value";
        public uint ObjNum { get; set; }
        public uint PageIndex
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return (uint)0;
                return formFieldAnnotations.First().PageIndex;
            }
            set { if (formFieldAnnotations.Count != 0) formFieldAnnotations.First().PageIndex = value; }
        }
        /// <summary>
        /// Also goes through Flags, so a connected field sends its update from both setters.
        /// </summary>
        public bool ReadOnly
        {
            get => Flags.HasFlag(FormFieldFlags.ReadOnly);
            set
            {
                if (value) Flags |= FormFieldFlags.ReadOnly;
                else Flags &= ~FormFieldFlags.ReadOnly;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public string DefaultValue
        {
            get => defaultValue;
            set
            {
                defaultValue = value;
                if (DocumentId != null && Document != null) Document.UpdateFormField(DocumentId, this);
            }
        }
        public FormFieldType Type => FormFieldType.ComboBoxField;
        public double X1
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return formFieldAnnotations.First().X1;
            }
            set { if (formFieldAnnotations.Count != 0) formFieldAnnotations.First().X1 = value; }
        }
        public double Y1
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return formFieldAnnotations.First().Y1;
            }
            set { if (formFieldAnnotations.Count != 0) formFieldAnnotations.First().Y1 = value; }
        }
        public double X2
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return formFieldAnnotations.First().X2;
            }
            set { if (formFieldAnnotations.Count != 0) formFieldAnnotations.First().X2 = value; }
        }
        public double Y2
        {
            get
            {
                if (formFieldAnnotations.Count == 0) return 0.0;
                return formFieldAnnotations.First().Y2;
            }
            set { if (formFieldAnnotations.Count != 0) formFieldAnnotations.First().Y2 = value; }
        }
        public string Value
        {
            get => this.fieldValue;
            set
            {
                this.fieldValue = value;
                if (DocumentId != null && Document != null) Document.SetFormFieldValue(DocumentId, this, value);
            }
        }

        private List<IFormFieldAnnotation> formFieldAnnotations = new List<IFormFieldAnnotation>();
        /// <summary>
        /// Starts empty so that the constructors can append options to it.
        /// </summary>
        private List<string> choiceOptions = new List<string>();

        /// <summary>
        /// Instantiate a <see cref="ComboBoxFormField"/> as a copy of another form field.
        /// This is an internal constructor; please review FormFields directly to manipulate their values.
        /// </summary>
        internal ComboBoxFormField(IFormField ChoiceFormField)
        {
            // Widgets are copied before the DocumentId setter runs below, so that setter, unlike
            // the plain field writes, hands the handle down to the copies. The options are copied
            // into this field's own list rather than shared.
            this.Annotations = ChoiceFormField.Annotations.Select(ann => new FormFieldAnnotation(ann) { Parent = this }).Cast<IFormFieldAnnotation>().ToList();
            this.choiceOptions.AddRange(ChoiceFormField.Options);
            internalPDFDocument = ChoiceFormField.Document;
            fieldAlias = ChoiceFormField.AlternativeName;
            formFlags = ChoiceFormField.Flags;
            fieldName = ChoiceFormField.Name;
            ObjNum = ChoiceFormField.ObjNum;
            this.DocumentId = ChoiceFormField.DocumentId;
            this.FieldName = ChoiceFormField.FieldName;
            fieldValue = ChoiceFormField.Value;
        }

        /// <summary>
        /// Generates a <see cref="ComboBoxFormField"/> from an internal PDFium form field pair.
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="objNum"></param>
        /// <param name="fieldName"></param>
        /// <param name="currentValue"></param>
        /// <param name="options"></param>
        /// <param name="annotations"></param>
        internal ComboBoxFormField(FPDF_DOCUMENT docId, uint objNum, string fieldName, string currentValue, IEnumerable<string> options, IEnumerable<IFormFieldAnnotation> annotations)
        {
            this._DocumentId = docId;
            this.ObjNum = objNum;
            // Fields read from PDFium start with the alias "ComboBox" and only the Combo flag set.
            this.fieldAlias = "ComboBox";
            this.fieldName = fieldName;
            this.FieldName = fieldName;
            this.fieldValue = currentValue;
            this.formFlags = FormFieldFlags.Combo;
            this.choiceOptions.AddRange(options);
            this.Annotations.AddRange(annotations);

            this.Annotations.ForEach(annot =>
            {
                annot.Parent = this;
                annot.DocumentId = docId;
            });
        }
        /// <summary>
        /// Creates a Combo Box Form field with a single widget annotation.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <param name="pageIndex"></param>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        /// <param name="choiceOpts"></param>
        public ComboBoxFormField(string fieldName, string value, uint pageIndex, double X1, double Y1, double X2, double Y2, IEnumerable<string> choiceOpts)
        {
            // Flags start as Combo only, so AllowUserTextEntry, Sorted and ReadOnly read false
            // until set.
            this.fieldAlias = "ComboBox";
            this.fieldName = fieldName;
            this.FieldName = fieldName;
            this.fieldValue = value;
            this.formFlags = FormFieldFlags.Combo;
            var initAnnot = new FormFieldAnnotation() { PageIndex = pageIndex, X1 = X1, Y1 = Y1, X2 = X2, Y2 = Y2 };
            initAnnot.Parent = this;
            this.Annotations.Add(initAnnot);
            this.choiceOptions.AddRange(choiceOpts);
        }
    }

    #endregion

    #region FormFieldWidgets

    /// <summary>
    /// A widget annotation belonging to a form field.
    /// </summary>
    internal class FormFieldAnnotation : IFormFieldAnnotation, IDocumentConnected, IBoundedObject, IPdfiumConnectible
    {
        /// <summary>
        /// Backing fields. The copy constructor writes most of them directly, so copying a widget
        /// never syncs.
        /// </summary>
        private string caption;
        private string alternateCaption;
        private IFormField parent;
        private PdfDocument document;
        private double y2;
        private uint objNum;
        private string exportValue;
        private uint pageIndex;
        private FPDF_DOCUMENT documentId;
        private double x1;
        private double y1;
        private double x2;

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                // Widget edits sync only when the handle, the parent field and the document are
                // all set, and the parent is passed along with the widget.
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public string AlternateCaption
        {
            get => alternateCaption;
            set
            {
                alternateCaption = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public AppearanceMode Appearance
        {
            get => appearance;
            set
            {
                appearance = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        /// <summary>
        /// Parent, Document and DocumentId are plain setters, so attaching a widget never writes
        /// anything by itself.
        /// </summary>
        public IFormField Parent
        {
            get => parent;
            set => parent = value;
        }
        public List<string> AppearanceStates
        {
            get => appearanceStates;
            protected set => appearanceStates = value;
        }
        public PdfDocument Document
        {
            get => document;
            set => document = value;
        }
        public double Y2
        {
            get => y2;
            set
            {
                y2 = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public uint ObjNum
        {
            get
            {
                // A uint below 1 is 0 and counts as unset, so the parent's number stands in. A new
                // widget under a field with ObjNum 12 reads 12, while one holding its own 7 reads
                // 7.
                if (objNum < 1 && Parent != null) return Parent.ObjNum;
                return objNum;
            }
            set => objNum = value;
        }
        public string ExportValue
        {
            get => exportValue;
            set
            {
                exportValue = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public uint PageIndex
        {
            get => pageIndex;
            set
            {
                pageIndex = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public FPDF_DOCUMENT DocumentId
        {
            get => documentId;
            set => documentId = value;
        }
        public double X1
        {
            get => x1;
            set
            {
                x1 = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public double Y1
        {
            get => y1;
            set
            {
                y1 = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }
        public double X2
        {
            get => x2;
            set
            {
                x2 = value;
                if (DocumentId != null && Parent != null && Document != null) Document.UpdateFormFieldAnnotation(DocumentId, Parent, this);
            }
        }

        /// <summary>
        /// Defaults are the Normal appearance and an empty state list.
        /// </summary>
        private AppearanceMode appearance = AppearanceMode.Normal;
        private List<string> appearanceStates = new List<string>();

        public FormFieldAnnotation()
        {
        }

        internal FormFieldAnnotation(IFormFieldAnnotation annotation)
        {
            appearance = annotation.Appearance;
            caption = annotation.Caption;
            // The list reference is shared, so changes to the copy's AppearanceStates also show in
            // the source.
            AppearanceStates = annotation.AppearanceStates;
            Document = annotation.Document;
            // Copied from the source; the field copy constructors replace it right after through
            // their object initializer.
            Parent = annotation.Parent;
            // Reads the source through its getter, so a number borrowed from the parent is stored
            // as this widget's own.
            ObjNum = annotation.ObjNum;
            exportValue = annotation.ExportValue;
            DocumentId = annotation.DocumentId;
            pageIndex = annotation.PageIndex;
            x1 = annotation.X1;
            y1 = annotation.Y1;
            x2 = annotation.X2;
            y2 = annotation.Y2;
            alternateCaption = annotation.AlternateCaption;
        }
    }

    #endregion
    #endregion
    #endregion
}

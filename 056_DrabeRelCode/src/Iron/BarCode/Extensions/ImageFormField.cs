/*
 * Models a PDF form field that holds an image, with the same shape as the other form-field
 * classes. It keeps its own name, flags and appearance, and hands page and rectangle to its first
 * widget. Flags always reads back a fixed set of bits ORed onto whatever was stored. Setters for
 * appearance, flags, alignment and name push the field through UpdateFormField once a document id
 * and editor are set. SetFont is not supported. New fields get a widget preset with an action
 * string and action type, while two other constructors copy or wrap the widgets of an existing
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A PDF form field that holds an image.
    /// </summary>
    internal class ImageFormField : IFontFormField, IFormField, IEditableDocumentObject, IPdfDocumentObject, IDocumentObject, IPdfRectangleObject
    {
        private const string ImportIconScript = "event.target.buttonImportIcon();";
        private string _defaultAppearance;
        /// <summary>
        /// Starting flags for a field built without a source; the Flags getter ORs this same
        /// constant back in on every read.
        /// </summary>
        private FormFieldFlags _flags = (FormFieldFlags)ConstantTable.Int(50);
        private int _alignment;
        private string _name;
        private string _tooltip;
        private string _value;
        private IFormFieldEditor _editor;
        private IDocumentId _documentId;
        private uint _objNum;

        public List<IFormFieldWidget> Widgets { get; protected set; } = new List<IFormFieldWidget>();

        /// <summary>
        /// A plain stored list, empty by default and not derived from the widgets as it is in
        /// ComboBoxFormField.
        /// </summary>
        public List<string> Options { get; protected set; } = new List<string>();

        public string DefaultAppearance
        {
            get
            {
                return _defaultAppearance;
            }
            set
            {
                _defaultAppearance = value;
                // Pushes happen only once both DocumentId and Editor are set; constructors write
                // the fields directly and so trigger none.
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
            }
        }

        public FormFieldFlags Flags
        {
            get
            {
                // Reads always include the bits of the constant used for the initial value, so
                // clearing them through the setter does not show in reads, even though _flags
                // stores exactly what the caller set.
                return (FormFieldFlags)((int)_flags | ConstantTable.Int(50));
            }
            set
            {
                _flags = value;
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string TypeName
        {
            get
            {
                return StringTable.Get(5654);
            }
        }

        public string FullName { get; protected set; }

        public int Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string DisplayTypeName
        {
            get
            {
                return StringTable.Get(5857);
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Derived from Flags, including the bits the Flags getter always forces on.
                return Flags.HasFlag((FormFieldFlags)ConstantTable.Int(2));
            }
            set
            {
                if (value)
                {
                    // The combined value goes through the Flags setter, which does the document
                    // push, so this setter needs no push of its own.
                    Flags = (FormFieldFlags)((int)Flags | ConstantTable.Int(2));
                    return;
                }
                Flags = (FormFieldFlags)((int)Flags & ConstantTable.Int(146));
            }
        }

        public string Tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                // Only stored; unlike Name or Alignment, changing the tooltip sends nothing to the
                // document.
                _tooltip = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
            }
        }

        public IFormFieldEditor Editor
        {
            get
            {
                return _editor;
            }
            set
            {
                // Hands the editor to the widgets present now; this setter itself pushes nothing.
                _editor = value;
                foreach (IFormFieldWidget widget in Widgets)
                {
                    widget.Editor = value;
                }
            }
        }

        public IDocumentId DocumentId
        {
            get
            {
                return _documentId;
            }
            set
            {
                // Stamps the id on current widgets only, without triggering an update.
                _documentId = value;
                foreach (IFormFieldWidget widget in Widgets)
                {
                    widget.DocumentId = value;
                }
            }
        }

        public uint ObjNum
        {
            get
            {
                return _objNum;
            }
            set
            {
                _objNum = value;
            }
        }

        public uint PageIndex
        {
            get
            {
                // With no widgets, reads give a fixed fallback and writes are dropped; otherwise
                // only the first widget is used. X, Y, Width and Height below follow the same
                // rule.
                if (Widgets.Count == 0)
                {
                    return (uint)ConstantTable.Int(1);
                }
                return Widgets.First().PageIndex;
            }
            set
            {
                if (Widgets.Count != 0)
                {
                    Widgets.First().PageIndex = value;
                }
            }
        }

        public FormFieldType Type
        {
            get
            {
                return (FormFieldType)ConstantTable.Int(81);
            }
        }

        public double X
        {
            get
            {
                if (Widgets.Count == 0)
                {
                    return ConstantTable.Double(23);
                }
                return Widgets.First().X;
            }
            set
            {
                if (Widgets.Count != 0)
                {
                    Widgets.First().X = value;
                }
            }
        }

        public double Y
        {
            get
            {
                if (Widgets.Count == 0)
                {
                    return ConstantTable.Double(23);
                }
                return Widgets.First().Y;
            }
            set
            {
                if (Widgets.Count != 0)
                {
                    Widgets.First().Y = value;
                }
            }
        }

        public double Width
        {
            get
            {
                if (Widgets.Count == 0)
                {
                    return ConstantTable.Double(23);
                }
                return Widgets.First().Width;
            }
            set
            {
                if (Widgets.Count != 0)
                {
                    Widgets.First().Width = value;
                }
            }
        }

        public double Height
        {
            get
            {
                if (Widgets.Count == 0)
                {
                    return ConstantTable.Double(23);
                }
                return Widgets.First().Height;
            }
            set
            {
                if (Widgets.Count != 0)
                {
                    Widgets.First().Height = value;
                }
            }
        }

        public void SetFont(string fontName, int fontSize, System.Drawing.Color color)
        {
            // Always throws NotSupportedException, so code that treats fields as IFontFormField
            // must expect this for image fields.
            throw new NotSupportedException(StringTable.Get(5834));
        }

        internal ImageFormField(IFormField source)
        {
            // The widgets must be copied first, because the Editor and DocumentId setters that
            // follow pass their values to every widget in the list.
            Widgets = source.Widgets.Select(CopyWidget).Cast<IFormFieldWidget>().ToList();
            // Unlike the combo box copy constructor, Editor goes through its setter, so each
            // copied widget receives the editor. Alignment is also copied.
            Editor = source.Editor;
            _defaultAppearance = source.DefaultAppearance;
            _flags = source.Flags;
            _name = source.Name;
            _alignment = source.Alignment;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            FullName = source.FullName;
            _value = source.Value;
        }

        internal ImageFormField(IDocumentId documentId, uint objNum, string name, string value, IEnumerable<IFormFieldWidget> widgets)
        {
            _documentId = documentId;
            ObjNum = objNum;
            // Wraps document widgets as they are, re-parenting and stamping each one, and gives
            // the field a fixed default appearance string instead of reading one from the source.
            _defaultAppearance = StringTable.Get(5965);
            _name = name;
            FullName = name;
            _value = value;
            Widgets.AddRange(widgets);
            Widgets.ForEach(widget =>
            {
                widget.ParentField = this;
                widget.DocumentId = documentId;
            });
        }

        public ImageFormField(string name, uint pageIndex, double x, double y, double width, double height)
        {
            // Creates an unattached field with a fixed appearance string. _value is never assigned
            // here, so Value reads null.
            _defaultAppearance = StringTable.Get(5927);
            _name = name;
            FullName = name;
            // The single widget carries an Action string and ActionType from fixed table entries
            // from creation, alongside the requested page and rectangle.
            FormFieldWidget widget = new FormFieldWidget
            {
                PageIndex = pageIndex,
                X = x,
                Y = y,
                Width = width,
                Height = height,
                Action = StringTable.Get(5914),
                ActionType = (WidgetActionType)ConstantTable.Int(4)
            };
            widget.ParentField = this;
            Widgets.Add(widget);
        }

        private FormFieldWidget CopyWidget(IFormFieldWidget widget)
        {
            // Copies the source widget into a new FormFieldWidget owned by this field instead of
            // re-parenting the original.
            return new FormFieldWidget(widget) { ParentField = this };
        }
    }
}

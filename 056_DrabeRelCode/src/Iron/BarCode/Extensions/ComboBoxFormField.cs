/*
 * Models a PDF drop-down choice field. The field keeps its own name, flags, appearance and value,
 * and hands page and rectangle to its first widget. Setters for appearance, flags, alignment,
 * name, tooltip and read-only send the whole field back through UpdateFormField, but only once
 * both a document id and an editor are set; the Value setter calls SetFormFieldValue instead.
 * Options are gathered from the widgets, and SelectedIndex and SelectOption translate between list
 * positions and Value, which rejects text outside the list. Three constructors cover copying an
 * existing field, wrapping one read from a document, and creating a new one-widget field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A PDF form field that offers a drop-down list of options.
    /// </summary>
    internal class ComboBoxFormField : IChoiceFormField, IFontFormField, IFormField, IEditableDocumentObject, IPdfDocumentObject, IDocumentObject, IPdfRectangleObject
    {
        private string _defaultAppearance;
        /// <summary>
        /// Starting flags for a field built without a source; the ReadOnly setter later combines
        /// them with a bitwise OR or AND.
        /// </summary>
        private FormFieldFlags _flags = (FormFieldFlags)ConstantTable.Int(54);
        private int _alignment;
        private string _name;
        private string _tooltip;
        private string _value;
        private IFormFieldEditor _editor;
        private IDocumentId _documentId;
        private uint _objNum;

        /// <summary>
        /// Public, mutable static shared by all instances; ResetValue writes it through the Value
        /// setter, so it must match an option or one of the setter's two accepted fixed strings or
        /// that call throws.
        /// </summary>
        public static string DefaultValue = StringTable.Get(4712);

        /// <summary>
        /// Widgets carry geometry and option lists; the position and page properties below read and
        /// write only the first entry.
        /// </summary>
        public List<IFormFieldWidget> Widgets { get; protected set; } = new List<IFormFieldWidget>();

        public List<string> Options
        {
            get
            {
                // Rebuilt on every read by flattening each widget's options and dropping entries
                // that, lower-cased and trimmed, equal one fixed string; kept entries keep their
                // original casing and spacing.
                return Widgets
                    .SelectMany(widget => widget?.Options)
                    .Where(option => option?.ToLower().Trim() != StringTable.Get(4735))
                    .ToList();
            }
        }

        public string DefaultAppearance
        {
            get
            {
                return _defaultAppearance;
            }
            set
            {
                _defaultAppearance = value;
                // Before both DocumentId and Editor are set, for example during construction,
                // changes stay in memory only.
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
                return _flags;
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
                return StringTable.Get(6092);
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
                return StringTable.Get(6097);
            }
        }

        public bool ReadOnly
        {
            get
            {
                // ReadOnly has no storage of its own; it is read from and written into Flags.
                return Flags.HasFlag((FormFieldFlags)ConstantTable.Int(2));
            }
            set
            {
                if (value)
                {
                    // Assigning Flags runs its setter, which already pushes the field when
                    // attached, before the push below.
                    Flags = (FormFieldFlags)((int)Flags | ConstantTable.Int(2));
                }
                else
                {
                    Flags = (FormFieldFlags)((int)Flags & ConstantTable.Int(146));
                }
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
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
                _tooltip = value;
                if (DocumentId != null && Editor != null)
                {
                    Editor.UpdateFormField(DocumentId, this);
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Matching ignores case and surrounding spaces; a value not among the options
                // or a null value gives -1.
                return Options.Select(option => option.Trim().ToLower()).ToList().IndexOf(Value?.Trim().ToLower());
            }
            // Setting goes through SelectOption, which checks the index against Options and then
            // writes Value.
            set
            {
                SelectOption(value);
            }
        }

        public FormFieldType Type
        {
            get
            {
                return (FormFieldType)ConstantTable.Int(3);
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
                // One snapshot of Options is used for both the check and the error text, so they
                // cannot disagree.
                List<string> options = Options;
                // Precondition: value must be non-null, since it is trimmed before any check.
                string normalized = value.Trim().ToLower();
                // Accepted if it matches an option ignoring case and surrounding spaces, or equals
                // one of two fixed strings after normalizing. For example, with options "Red" and
                // "Blue", " red " passes (normalized "red") while "Green" throws.
                if (!options.Select(option => option.Trim().ToLower()).Contains(normalized)
                    && normalized != StringTable.Get(6064)
                    && normalized != StringTable.Get(6040))
                {
                    // Joins the options with a fixed separator for the message; if the list is
                    // empty, Aggregate throws InvalidOperationException before the
                    // FormFieldException is built.
                    string allowed = options.Aggregate((first, second) => first + StringTable.Get(4679) + second);
                    throw new FormFieldException($"{StringTable.Get(4199)}{value}{StringTable.Get(4166)}{allowed}{StringTable.Get(4122)}");
                }
                // Stores the caller's original text, such as " red ", not the normalized form.
                _value = value;
                if (DocumentId != null && Editor != null)
                {
                    Editor.SetFormFieldValue(DocumentId, this, value);
                }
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
                _editor = value;
                // Hands the editor to the widgets present now; widgets added to the list
                // afterwards are not updated, and this setter pushes nothing to the document.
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
                _documentId = value;
                // Stamps the id on current widgets only; like the Editor setter, it does not
                // trigger an update.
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
                // With no widgets, reads return a fixed fallback and writes are silently dropped.
                // Otherwise only the first widget is read or changed, so other widgets of the same
                // field keep their own values. X, Y, Width and Height below follow the same rule.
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
            // Invariant formatting keeps numbers such as the font size and colour fractions
            // culture-independent, using '.' as the decimal separator. Each 0–255 channel byte is
            // divided by the same float constant, and assigning DefaultAppearance pushes the
            // result when attached.
            DefaultAppearance = FormattableString.Invariant($"{StringTable.Get(4294)}{fontName}{StringTable.Get(4306)}{fontSize}{StringTable.Get(4259)}{color.R / ConstantTable.Float(21)}{StringTable.Get(4306)}{color.G / ConstantTable.Float(21)}{StringTable.Get(4306)}{color.B / ConstantTable.Float(21)}{StringTable.Get(4233)}");
        }

        internal ComboBoxFormField(IFormField source)
        {
            // Widgets are copied into new FormFieldWidget instances parented to this field, so the
            // source field's widget objects are not re-parented.
            Widgets = source.Widgets.Select(CopyWidget).Cast<IFormFieldWidget>().ToList();
            // _editor is written directly, so this constructor does not hand the editor to the
            // copied widgets itself. DocumentId goes through its setter and does reach them.
            // Writing to fields avoids setter pushes while copying.
            _editor = source.Editor;
            _defaultAppearance = source.DefaultAppearance;
            _flags = source.Flags;
            _name = source.Name;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            FullName = source.FullName;
            _value = source.Value;
        }

        /// <summary>
        /// Wraps a field read from a document: the given widgets are kept as they are, not copied,
        /// and each is re-parented and stamped with documentId. No editor is set, so setters do not
        /// push until one is assigned.
        /// </summary>
        internal ComboBoxFormField(IDocumentId documentId, uint objNum, string name, string value, IEnumerable<IFormFieldWidget> widgets)
        {
            _documentId = documentId;
            ObjNum = objNum;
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

        /// <summary>
        /// Creates an unattached field with one widget at the given page and rectangle. With no
        /// DocumentId or Editor, later changes stay in memory.
        /// </summary>
        public ComboBoxFormField(string name, string value, uint pageIndex, double x, double y, double width, double height)
        {
            _name = name;
            FullName = name;
            _value = value;
            FormFieldWidget widget = new FormFieldWidget
            {
                PageIndex = pageIndex,
                X = x,
                Y = y,
                Width = width,
                Height = height
            };
            widget.ParentField = this;
            Widgets.Add(widget);
        }

        /// <summary>
        /// Checks the option count and the index against fixed limits in order, throwing on the
        /// first failure, then raises an index below a fixed floor to that floor. Options is
        /// rebuilt on each access, so the list is recomputed several times per call.
        /// </summary>
        public string SelectOption(int index = -1)
        {
            if (Options.Count < ConstantTable.Int(2))
            {
                throw new Exception(StringTable.Get(4242));
            }
            if (Options.Count > ConstantTable.Int(2) && index < ConstantTable.Int(1))
            {
                throw new Exception(StringTable.Get(4446));
            }
            if (Options.Count > ConstantTable.Int(1) && index >= Options.Count)
            {
                throw new Exception($"{StringTable.Get(4595)}{Options.Count}{StringTable.Get(4513)}");
            }
            if (index < ConstantTable.Int(1))
            {
                index = ConstantTable.Int(1);
            }
            // Writing through Value rechecks the option and, when attached, sends it to the
            // document; the stored text is returned.
            Value = Options[index];
            return Value;
        }

        public void ResetValue()
        {
            // Throws FormFieldException unless the shared DefaultValue passes the Value setter's
            // check against the current options.
            Value = DefaultValue;
        }

        private FormFieldWidget CopyWidget(IFormFieldWidget widget)
        {
            // Builds a new widget from the source one and makes this field its parent.
            return new FormFieldWidget(widget) { ParentField = this };
        }
    }
}

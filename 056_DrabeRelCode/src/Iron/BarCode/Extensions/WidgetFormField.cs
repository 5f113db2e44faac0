/*
 * Represents a push-button form field of type Image whose bounds come from its first widget. Every
 * Flags read includes PushButton. Setters for value, Name, Flags and textAlignment store the value
 * and call the form manager, but only once DocumentId and formMgmt are set. One constructor copies
 * another IFormField, one wraps widgets already in a document, and one creates a field with a
 * single push-button widget that runs the icon-import script and is not yet bound to a document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
    internal class WidgetFormField : ITextFormField, IFormField, IFormMgmtObject, IPdfDocumentObject, IDocumentObject, IBoundedObject
    {
        /// <summary>
        /// Script text for a button that imports an icon; the public constructor sets it as the
        /// action script of the new widget.
        /// </summary>
        private const string ImportIconScript = "event.target.buttonImportIcon();";

        public List<WidgetData> widgetData { get; protected set; } = new List<WidgetData>();

        /// <summary>
        /// Nothing in this class adds options, so it stays empty unless another caller fills it.
        /// </summary>
        public List<string> states { get; protected set; } = new List<string>();

        /// <summary>
        /// Value of the field.
        /// </summary>
        public string value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        public Flag Flags
        {
            // Ors in PushButton on each read. For example, stored Edit reads as Edit|PushButton,
            // so clearing PushButton through the setter never shows.
            get { return flags | Flag.PushButton; }
            set
            {
                flags = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        public string fieldTypeName
        {
            get { return ""; }
        }

        public string originalName { get; protected set; }

        public int textAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        public string fieldTypeLabel
        {
            get { return ""; }
        }

        /// <summary>
        /// Changes go through Flags, so the PushButton bit from the getter is written back into the
        /// stored flags, and the Flags setter reports the change.
        /// </summary>
        public bool isEditable
        {
            get { return Flags.HasFlag(Flag.Edit); }
            set
            {
                if (value) Flags |= Flag.Edit;
                else Flags &= ~Flag.Edit;
            }
        }

        /// <summary>
        /// Unlike the other setters, changing this never calls the form manager.
        /// </summary>
        public string description { get; set; }

        private string _value;
        private int _textAlignment;
        private string _name;

        public string value_must_match_one_state
        {
            get
            {
                return _value_must_match_one_state;
            }
            set
            {
            }
        }

        private string _value_must_match_one_state;
        private Flag flags = Flag.PushButton;
        private FormMgmt _formMgmt;
        private IDocumentId _documentId;

        public FormMgmt formMgmt
        {
            get { return _formMgmt; }
            // Also copies the manager to each current widget.
            set
            {
                _formMgmt = value;
                foreach (WidgetData widget in widgetData) widget.formMgmt = value;
            }
        }

        public IDocumentId DocumentId
        {
            get { return _documentId; }
            // Also copies the id to each current widget; widgets added later must be set
            // separately.
            set
            {
                _documentId = value;
                foreach (WidgetData widget in widgetData) widget.DocumentId = value;
            }
        }

        public uint ObjNum { get; set; }

        /// <summary>
        /// Only the first widget is used. With no widgets, reads give 0 and writes do nothing;
        /// Left, Bottom, Width and Height work the same way.
        /// </summary>
        public uint PageIndex
        {
            get
            {
                return widgetData.Count > 0 ? widgetData.First().PageIndex : (uint)0;
            }
            set
            {
                if (widgetData.Count > 0) widgetData.First().PageIndex = value;
            }
        }

        public FormFieldType Type => FormFieldType.Image;

        public double Left
        {
            get { return widgetData.Count == 0 ? 0 : widgetData.First().Left; }
            set { if (widgetData.Count != 0) widgetData.First().Left = value; }
        }

        public double Bottom
        {
            get { return widgetData.Count == 0 ? 0 : widgetData.First().Bottom; }
            set
            {
                if (widgetData.Count != 0) widgetData.First().Bottom = value;
            }
        }

        public double Width
        {
            get { return widgetData.Count == 0 ? 0 : widgetData.First().Width; }
            set
            {
                if (widgetData.Count != 0) widgetData.First().Width = value;
            }
        }

        public double Height
        {
            get { return widgetData.Count == 0 ? 0 : widgetData.First().Height; }
            set
            {
                if (widgetData.Count != 0) widgetData.First().Height = value;
            }
        }

        public void SetCheckmarkColour(string s, int width, Color c)
        {
            throw new NotImplementedException("can't change checkmark colour on this field - it is not a checkbox");
        }

        /// <summary>
        /// Sets formMgmt and DocumentId through their properties so the copied widgets receive
        /// both. The other values go into backing fields, so no update is sent. Flags read from
        /// another WidgetFormField already include PushButton.
        /// </summary>
        internal WidgetFormField(IFormField source)
        {
            widgetData = source.widgetData.Select(CopyWidget).Cast<WidgetData>().ToList();
            formMgmt = source.formMgmt;
            _value = source.value;
            flags = source.Flags;
            _name = source.Name;
            _textAlignment = source.textAlignment;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            originalName = source.originalName;
            _value_must_match_one_state = source.value_must_match_one_state;
        }

        /// <summary>
        /// Wraps widgets already in a document and makes this field their parent. value starts
        /// empty. formMgmt stays null, so nothing is reported until a manager is assigned.
        /// </summary>
        internal WidgetFormField(IDocumentId documentId, uint objNum, string name, string selectedState, IEnumerable<WidgetData> widgets)
        {
            _documentId = documentId;
            ObjNum = objNum;
            _value = "";
            _name = name;
            originalName = name;
            _value_must_match_one_state = selectedState;
            widgetData.AddRange(widgets);
            widgetData.ForEach(widget =>
            {
                widget.parentField = this;
                widget.DocumentId = documentId;
            });
        }

        /// <summary>
        /// The selected state is left null here.
        /// </summary>
        public WidgetFormField(string name, uint pageIndex, double left, double bottom, double width, double height)
        {
            _value = "";
            _name = name;
            originalName = name;
            // A new field starts with a single push-button widget that runs the icon-import script
            // and has no document id, so changes notify no manager until DocumentId is set.
            var widget = new WidgetAnnotation
            {
                PageIndex = pageIndex,
                Left = left,
                Bottom = bottom,
                Width = width,
                Height = height,
                actionScript = ImportIconScript,
                kind = WidgetKind.PushButton
            };
            widget.parentField = this;
            widgetData.Add(widget);
        }

        /// <summary>
        /// Used by the copy constructor to make a new widget from each source widget, with this
        /// field as its parent.
        /// </summary>
        private WidgetAnnotation CopyWidget(WidgetData widget)
        {
            return new WidgetAnnotation(widget) { parentField = this };
        }
    }
}

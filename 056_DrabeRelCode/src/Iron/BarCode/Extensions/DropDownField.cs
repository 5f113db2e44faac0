/*
 * Represents a drop-down form field whose options and bounds come from its widget annotations.
 * Each property setter stores its value and then calls the form manager, but only once both
 * DocumentId and formMgmt are set. Selection flows through value_must_match_one_state, which
 * rejects values outside the widgets' states. Select and the index setter end there, while
 * ClearSelection writes the backing field directly; all three report the new selection through
 * SetFormFieldValue. One constructor copies another IFormField, one wraps widgets already in a
 * document, and one builds a new single-widget field with no document id, so it notifies nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
    internal class DropDownField : IChoiceFormField, ITextFormField, IFormField, IFormMgmtObject, IPdfDocumentObject, IDocumentObject, IBoundedObject
    {
        /// <summary>
        /// ClearSelection stores this without the option check; it is static, so reassigning it
        /// changes what every instance stores on clear.
        /// </summary>
        public static string DeselectedValue = "";

        /// <summary>
        /// Supplies both the options (states) and the bounds; the formMgmt and DocumentId setters
        /// push their values only to the widgets present at that moment.
        /// </summary>
        public List<WidgetData> widgetData { get; protected set; } = new List<WidgetData>();

        /// <summary>
        /// All the options in the form.
        /// </summary>
        public List<string> states
        {
            get
            {
                // Flattens every widget's normal states and drops any "off" entry, ignoring case
                // and spaces. For example, widgets with ["Off","Red"] and ["Blue"] give
                // ["Red","Blue"]. Duplicates across widgets are kept, and the list is rebuilt on
                // each read.
                return widgetData.SelectMany(d => d?.normalStates)
                    .Where(s => s?.ToLower().Trim() != "off")
                    .ToList();
            }
        }

        /// <summary>
        /// Value of the field.
        /// </summary>
        public string value
        {
            get { return _value; }
            // Holds free text that is separate from the selected option kept in
            // value_must_match_one_state.
            set
            {
                _value = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Starts as Flag.Combo. isEditable reads and changes this value.
        /// </summary>
        public Flag Flags
        {
            get { return flags; }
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
        /// Anyone who fills this in, gets to choose the value of this dropdown. If false, the list of options is fixed.
        /// </summary>
        public bool isEditable
        {
            get { return Flags.HasFlag(Flag.Edit); }
            set
            {
                if (value) Flags |= Flag.Edit;
                else Flags &= ~Flag.Edit;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        public string description
        {
            get { return _description; }
            set
            {
                _description = value;
                if (DocumentId != null) formMgmt?.UpdateFormField(DocumentId, this);
            }
        }

        private string _value;
        private int _textAlignment;
        private string _name;
        private string _description;

        public int Selected_IndexOf_OptionState
        {
            get
            {
                // Matching ignores case and surrounding spaces. The result is -1 when the stored
                // state is not an option or is null.
                return states.Select(s => s.Trim().ToLower()).ToList().IndexOf(value_must_match_one_state?.Trim().ToLower());
            }
            // Routed through Select, so the same range checks apply and an index at or past
            // states.Count throws.
            set
            {
                Select(value);
            }
        }

        public FormFieldType Type => FormFieldType.DropDown;
        
        /// <summary>
        /// Force the option to be one of the existing ones.
        /// </summary>
        public string value_must_match_one_state
        {
            get
            {
                return _value_must_match_one_state;
            }
            // Checks the option, ignoring case and spaces. With states ["Red"], the value " red "
            // passes, as do "off" and "null" even when absent. "Green" throws PdfException listing
            // "Red".
            set
            {
                var existingStates = states;
                var lwrvalue = value.Trim().ToLower();
                // remove white space etc
                if ((!existingStates.Select(s => s.Trim().ToLower()).Contains(lwrvalue)) &&
                    (lwrvalue != "off") && // There are null options, this is fine.
                    (lwrvalue != "null"))
                {
                    throw new PdfException("You are trying to change this field to " + value + ", which is currently not one of the registered options: " +
                        string.Join(",", existingStates) + ". Please add the option to both existing fields and corresponding annotations.");
                }
                // Keeps the text as given, spaces and case included, so the getter can return "
                // red ".
                _value_must_match_one_state = value;

                // Reports through SetFormFieldValue, not the UpdateFormField call used by the
                // other setters.
                if (DocumentId != null) formMgmt?.SetFormFieldValue(DocumentId, this, value);
            }
        }

        private string _value_must_match_one_state;
        private Flag flags = Flag.Combo;
        private FormMgmt _formMgmt;
        private IDocumentId _documentId;

        public FormMgmt formMgmt
        {
            get { return _formMgmt; }
            // Also copies the manager to each current widget so widget edits reach the same
            // manager.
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
        /// Only the first widget is read or moved. With no widgets, reads give 0 and writes do
        /// nothing, as with Left, Bottom, Width and Height.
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

        /// <summary>
        /// Formats with invariant culture so decimals use a dot. For example, s "X", width 2 and
        /// pure red give "/X 2 Tw 1 0 0 RG", because each channel is divided by 255. The result
        /// goes into value, not into the selected option.
        /// </summary>
        public void SetCheckmarkColour(string s, int width, Color c)
        {
            var strCmd = "/{0} {1} Tw {2} {3} {4} RG";
            value = string.Format(CultureInfo.InvariantCulture, strCmd, s, width, c.R / 255.0, c.G / 255.0, c.B / 255.0);
        }

        /// <summary>
        /// Writes backing fields so building the copy sends no update. DocumentId goes through its
        /// property, so the copied widgets receive the id.
        /// </summary>
        internal DropDownField(IFormField source)
        {
            widgetData = source.widgetData.Select(CopyWidget).Cast<WidgetData>().ToList();
            _formMgmt = source.formMgmt;
            _value = source.value;
            flags = source.Flags;
            _name = source.Name;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            originalName = source.originalName;
            _value_must_match_one_state = source.value_must_match_one_state;
        }

        /// <summary>
        /// Wraps widgets already in a document, making this field their parent. formMgmt stays
        /// null, so nothing is reported until a manager is assigned.
        /// </summary>
        internal DropDownField(IDocumentId documentId, uint objNum, string name, string selectedState, IEnumerable<WidgetData> widgets)
        {
            _documentId = documentId;
            ObjNum = objNum;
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
        /// Starts with one widget and no DocumentId, so no changes are reported. The selected state
        /// is stored without the option check.
        /// </summary>
        public DropDownField(string name, string selectedState, uint pageIndex, double left, double bottom, double width, double height)
        {
            _name = name;
            originalName = name;
            _value_must_match_one_state = selectedState;
            var widget = new WidgetAnnotation
            {
                PageIndex = pageIndex,
                Left = left,
                Bottom = bottom,
                Width = width,
                Height = height
            };
            widget.parentField = this;
            widgetData.Add(widget);
        }

        /// <summary>
        /// Index -1 is allowed only when there is exactly one option. For example, states ["A"]
        /// with Select() returns "A", while states ["A","B"] returns "B" for index 1 and throws for
        /// -1 or 2.
        /// </summary>
        public string Select(int index = -1)
        {
            if (states.Count < 1)
            {
                throw new Exception("");
            }
            if (states.Count > 1 && index < 0)
            {
                throw new Exception("");
            }
            if (states.Count > 0 && index >= states.Count)
            {
                throw new Exception(string.Format("", states.Count));
            }
            if (index < 0)
            {
                index = 0;
            }
            // Passes through the checked setter, which always accepts an existing state and
            // reports the change.
            value_must_match_one_state = states[index];
            return value_must_match_one_state;
        }

        public void ClearSelection()
        {
            // An empty value is not an option, so this stores it directly and tells the manager.
            _value_must_match_one_state = DeselectedValue;
            if (DocumentId != null) formMgmt?.SetFormFieldValue(DocumentId, this, DeselectedValue);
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

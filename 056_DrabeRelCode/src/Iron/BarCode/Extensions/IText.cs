using System;
using System.Collections.Generic;
using System.Linq;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    #region IFormField

    /// <summary>
    /// IDocument document object.
    /// </summary>
    internal class pssccb : psscbx, psscbt, psscaq, IDocumentObject, psscbu
    {
        #region Properties

        private List<psscbv> _DocObjs = new System.Collections.Generic.List<psscbv>();
        private List<string> _ChildNames = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Children of this document object.
        /// </summary>
        public List<psscbv> wydtwd
        {
            get { return _DocObjs; }
            protected set { _DocObjs = value; }
        }

        public List<string> wydtwe
        {
            get { return _ChildNames; }
            protected set { _ChildNames = value; }
        }

        /// <summary>
        /// Field type.
        /// </summary>
        public psscck Type { get { return (psscck)psscfa.kwbmit(54); } }
        /// <summary>
        /// Document object is attached to IDocument instance. When object is attached to different document, this value is changed.
        /// </summary>
        public pssccp wutcwk
        {
            get { return _Document; }
            // Re-attaching to a document also re-attaches every child, so children always follow
            // their field. Constructors write the backing field instead, so that step is skipped
            // there.
            set
            {
                _Document = value;
                foreach (psscbv obj in _DocObjs)
                    obj.wutcwk = value;
            }
        }
        private pssccp _Document;
        /// <summary>
        /// Document object is attached to IDocument instance. When object is attached to different document, this value is changed.
        /// </summary>
        public IDocumentId DocumentId
        {
            get { return _DocId; }
            // The id is pushed to every child, just as the document is.
            set
            {
                _DocId = value;
                foreach (psscbv obj in _DocObjs)
                    obj.DocumentId = value;
            }
        }
        private IDocumentId _DocId;

        /// <summary>
        /// Field value.
        /// </summary>
        public string wydtwf
        {
            get { return _Value; }
            set
            {
                _Value = value;

                // Changes are reported only when the field has both a document and an id. Until
                // then, edits stay local and are not lost, but the document is not told.
                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private string _Value;

        /// <summary>
        /// Field flags.
        /// </summary>
        public pssccj wydtwg
        {
            get { return _Flags; }
            set
            {
                _Flags = value;

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }

        public string wydtwh { get { return psscez.kwbmiq(60996); } }
        private pssccj _Flags;

        /// <summary>
        /// Alternate field name.
        /// </summary>
        public string wydtwi
        {
            get { return _AlternateName; }
            protected set { _AlternateName = value; }
        }
        private string _AlternateName;

        /// <summary>
        /// Maximum length of the field's text.
        /// </summary>
        public int wydtwj
        {
            get { return _MaxLen; }
            set
            {
                _MaxLen = value;
                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private int _MaxLen;

        /// <summary>
        /// Field name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private string _Name;

        public string wydtwm { get { return psscez.kwbmiq(61041); } }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool wydtwk
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(0)); }
            set
            {
                // The bit is set or cleared through the flags setter, which already reports the
                // change. The call below then reports it a second time.
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(0));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(124));

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Field temporary value.
        /// </summary>
        public string wydtwl
        {
            get { return _TempValue; }
            // The temporary value never notifies the document, so it can change freely without
            // updating the form.
            set
            {
                _TempValue = value;
            }
        }
        private string _TempValue;

        /// <summary>
        /// Exported field value.
        /// </summary>
        public string wydtwn
        {
            get { return _ExportValue; }
            set
            {
                _ExportValue = value;
                // The export value goes through SetFormFieldValue with the new value, not through
                // UpdateFormField like the other properties.
                if (DocumentId != null && wutcwk != null)
                    wutcwk.SetFormFieldValue(DocumentId, this, value);
            }
        }
        private string _ExportValue;

        /// <summary>
        /// Document object id
        /// </summary>
        public UInt32 ObjNum
        {
            get { return _ObjNum; }
            set { _ObjNum = value; }
        }
        private UInt32 _ObjNum = 0;

        /// <summary>
        /// PDF page index
        /// </summary>
        public UInt32 PageIndex
        {
            get
            {
                // Position comes from the first child only. With no children the getter returns a
                // fixed fallback and the setter does nothing, so a field without children cannot
                // be placed.
                if (_DocObjs.Count == 0)
                    return (uint)psscfa.kwbmit(1);
                return _DocObjs.First().PageIndex;
            }
            set
            {
                if (_DocObjs.Count == 0)
                    return;
                _DocObjs.First().PageIndex = value;
            }
        }
        /// <summary>
        /// Left edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkd
        {
            // Edges follow the same rule as PageIndex: they read and write the first child, and
            // with no children they fall back to a fixed value or ignore the write.
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkd; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkd = value; }
        }
        /// <summary>
        /// Bottom edge position, measured in bottom left corner
        /// </summary>
        public double wfjbke
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbke; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbke = value; }
        }
        /// <summary>
        /// Right edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkf
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkf; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkf = value; }
        }
        /// <summary>
        /// Top edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkg
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkg; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkg = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Copies the given field.
        /// </summary>
        internal pssccb(psscbt source)
        {
            // Each cloned child is a new object owned by this field, so moving or re-attaching the
            // copy leaves the source's children alone.
            wydtwd = source.wydtwd.Select(CloneChild).Cast<psscbv>().ToList();
            _Document = ((psscaq)source).wutcwk;
            _Value = source.wydtwf;
            _Flags = source.wydtwg;
            _Name = source.Name;
            _MaxLen = source.wydtwj;
            ObjNum = source.ObjNum;
            _DocId = source.DocumentId;
            wydtwi = source.wydtwi;
            _ExportValue = source.wydtwn;
        }

        /// <summary>
        /// Creates a field attached to a document with the given children.
        /// </summary>
        internal pssccb(IDocumentId documentId, uint objNum, string name, string exportValue, IEnumerable<psscbv> children)
        {
            _DocId = documentId;
            ObjNum = objNum;
            _Name = name;
            wydtwi = name;
            _ExportValue = exportValue;
            wydtwd.AddRange(children);
            // Each child is adopted and stamped with the same id as the field, which keeps
            // children in step with their owner.
            wydtwd.ForEach(child =>
            {
                child.pfxfpw = this;
                child.DocumentId = documentId;
            });
        }

        /// <summary>
        /// Creates a field at the given position of a page.
        /// </summary>
        public pssccb(string name, uint pageIndex, double left, double bottom, double right, double top)
        {
            _Name = name;
            wydtwi = name;
            psscbs child = new psscbs { PageIndex = pageIndex, wfjbkd = left, wfjbke = bottom, wfjbkf = right, wfjbkg = top };
            child.pfxfpw = this;
            wydtwd.Add(child);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Not supported for this field type.
        /// </summary>
        /// <param name="text">Text to show in front of the border</param>
        /// <param name="border">Border style</param>
        /// <param name="color">Background color</param>
        public void vnipyz(string text, int border, System.Drawing.Color color)
        {
            // This field type does not support building its value from text, border and colour, so
            // calls always throw.
            throw new NotImplementedException(psscez.kwbmiq(61025));
        }

        /// <summary>
        /// Produces an owned copy of a child for the copy constructor.
        /// </summary>
        private psscbs CloneChild(psscbv child)
        {
            return new psscbs(child) { pfxfpw = this };
        }

        #endregion
        
    }

    #endregion

    #region ITextField

    /// <summary>
    /// IDocument document object.
    /// </summary>
    internal class pssccc : psscbx, psscbt, psscaq, IDocumentObject, psscbu
    {
        #region Properties

        private List<psscbv> _DocObjs = new System.Collections.Generic.List<psscbv>();
        private List<string> _ChildNames = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Children of this document object.
        /// </summary>
        public List<psscbv> wydtwd
        {
            get { return _DocObjs; }
            protected set { _DocObjs = value; }
        }

        public List<string> wydtwe
        {
            get { return _ChildNames; }
            protected set { _ChildNames = value; }
        }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool ectnmu
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(59)); }
            // Flag wrappers write through the flags setter, so a change is reported to the
            // document whenever one is attached. Clearing ANDs the flags with a mask, and setting
            // ORs in the bit.
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(59));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(1103));
            }
        }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool ectnmv
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(1104)); }
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(1104));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(1105));
            }
        }

        /// <summary>
        /// Field value.
        /// </summary>
        public string wydtwf
        {
            get { return _Value; }
            set
            {
                _Value = value;

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private string _Value;

        /// <summary>
        /// Field flags.
        /// </summary>
        public pssccj wydtwg
        {
            get { return _Flags; }
            set
            {
                _Flags = value;

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }

        public string wydtwh { get { return psscez.kwbmiq(61396); } }
        private pssccj _Flags;

        /// <summary>
        /// Alternate field name.
        /// </summary>
        public string wydtwi
        {
            get { return _AlternateName; }
            protected set { _AlternateName = value; }
        }
        private string _AlternateName;

        /// <summary>
        /// Maximum length of the field's text.
        /// </summary>
        public int wydtwj
        {
            get { return _MaxLen; }
            set
            {
                _MaxLen = value;
                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private int _MaxLen = 0;

        /// <summary>
        /// Field name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;

                if (DocumentId != null && wutcwk != null)
                    wutcwk.UpdateFormField(DocumentId, this);
            }
        }
        private string _Name;

        public string wydtwm { get { return psscez.kwbmiq(61434); } }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool ectnmw
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(57)); }
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(57));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(1106));
            }
        }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool ectnmx
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(47)); }
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(47));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(1107));
            }
        }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool ectnmy
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(6)); }
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(6));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(1108));
            }
        }

        /// <summary>
        /// Quick wrapper method, handles bitwise comparison by setting/removing flags.
        /// </summary>
        public bool wydtwk
        {
            get { return wydtwg.HasFlag((pssccj)psscfa.kwbmit(0)); }
            set
            {
                if (value)
                    wydtwg = (pssccj)((int)wydtwg | psscfa.kwbmit(0));
                else
                    wydtwg = (pssccj)((int)wydtwg & psscfa.kwbmit(124));
            }
        }

        /// <summary>
        /// Field temporary value.
        /// </summary>
        public string wydtwl
        {
            get { return _TempValue; }
            set
            {
                _TempValue = value;
            }
        }
        private string _TempValue;

        /// <summary>
        /// Exported field value.
        /// </summary>
        public string wydtwn
        {
            get { return _ExportValue; }
            set
            {
                _ExportValue = value;
                // Writing the export value sends the new value to the document through
                // SetFormFieldValue.
                if (DocumentId != null && wutcwk != null)
                    wutcwk.SetFormFieldValue(DocumentId, this, value);
            }
        }
        private string _ExportValue;

        /// <summary>
        /// Document object is attached to IDocument instance. When object is attached to different document, this value is changed.
        /// </summary>
        public pssccp wutcwk
        {
            // Setting the document re-attaches every child as well.
            get { return _Document; }
            set
            {
                _Document = value;
                foreach (psscbv obj in _DocObjs)
                    obj.wutcwk = value;
            }
        }
        private pssccp _Document;

        /// <summary>
        /// Document object is attached to Document instance. When object is attached to different document, this value is changed.
        /// </summary>
        public IDocumentId DocumentId
        {
            get { return _DocId; }
            set
            {
                _DocId = value;
                foreach (psscbv obj in _DocObjs)
                    obj.DocumentId = value;
            }
        }
        private IDocumentId _DocId;

        /// <summary>
        /// Document object id
        /// </summary>
        public UInt32 ObjNum
        {
            get { return _ObjNum; }
            set { _ObjNum = value; }
        }
        private UInt32 _ObjNum;

        /// <summary>
        /// PDF page index
        /// </summary>
        public UInt32 PageIndex
        {
            // A field without children reports a fixed page index, and writes to it are ignored.
            get
            {
                if (_DocObjs.Count == 0)
                    return (uint)psscfa.kwbmit(1);
                return _DocObjs.First().PageIndex;
            }
            set
            {
                if (_DocObjs.Count == 0)
                    return;
                _DocObjs.First().PageIndex = value;
            }
        }

        /// <summary>
        /// Field type.
        /// </summary>
        public psscck Type { get { return (psscck)psscfa.kwbmit(72); } }

        /// <summary>
        /// Left edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkd
        {
            // Edges are stored on the first child. With no children the getter returns a fallback
            // and the setter does nothing.
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkd; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkd = value; }
        }
        /// <summary>
        /// Bottom edge position, measured in bottom left corner
        /// </summary>
        public double wfjbke
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbke; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbke = value; }
        }
        /// <summary>
        /// Right edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkf
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkf; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkf = value; }
        }
        /// <summary>
        /// Top edge position, measured in bottom left corner
        /// </summary>
        public double wfjbkg
        {
            get { return _DocObjs.Count == 0 ? psscfa.kwbmiw(19) : _DocObjs.First().wfjbkg; }
            set { if (_DocObjs.Count != 0) _DocObjs.First().wfjbkg = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Copies the given field.
        /// </summary>
        internal pssccc(psscbt source)
        {
            wydtwd = source.wydtwd.Select(CloneChild).Cast<psscbv>().ToList();
            // This uses the setter rather than the backing field, so the cloned children are
            // re-attached to the source's document.
            wutcwk = ((psscaq)source).wutcwk;
            _Value = source.wydtwf;
            _Flags = source.wydtwg;
            _Name = source.Name;
            // The maximum length is carried over together with the value and flags.
            _MaxLen = source.wydtwj;
            ObjNum = source.ObjNum;
            // Setting the id through its setter stamps it on the cloned children. Value and name
            // were already written to the backing fields, so no update is sent.
            DocumentId = source.DocumentId;
            wydtwi = source.wydtwi;
            _ExportValue = source.wydtwn;
        }

        /// <summary>
        /// Creates a field attached to a document with the given children.
        /// </summary>
        internal pssccc(IDocumentId documentId, uint objNum, string name, string exportValue, IEnumerable<psscbv> children)
        {
            _DocId = documentId;
            ObjNum = objNum;
            _Value = psscez.kwbmiq(61358);
            _Name = name;
            wydtwi = name;
            _ExportValue = exportValue;
            wydtwd.AddRange(children);
            // Children are adopted and given the field's id, so that later re-attachment reaches
            // them.
            wydtwd.ForEach(child =>
            {
                child.pfxfpw = this;
                child.DocumentId = documentId;
            });
        }

        /// <summary>
        /// Creates a field at the given position of a page.
        /// </summary>
        public pssccc(string name, string exportValue, uint pageIndex, double left, double bottom, double right, double top)
        {
            _Value = psscez.kwbmiq(61253);
            _Name = name;
            wydtwi = name;
            _ExportValue = exportValue;
            psscbs child = new psscbs { PageIndex = pageIndex, wfjbkd = left, wfjbke = bottom, wfjbkf = right, wfjbkg = top };
            child.pfxfpw = this;
            wydtwd.Add(child);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the field value from the given text, border and color.
        /// </summary>
        /// <param name="text">Text to show in front of the border</param>
        /// <param name="border">Border style</param>
        /// <param name="color">Background color</param>
        public void vnipyz(string text, int border, System.Drawing.Color color)
        {
            string format = psscez.kwbmiq(61336);
            // The array size is fixed. Any slot not filled below stays null, and string.Format
            // renders it as empty.
            object[] args = new object[psscfa.kwbmit(64)];
            args[psscfa.kwbmit(1)] = text;
            args[psscfa.kwbmit(0)] = border;
            // Each colour channel is divided by the same divisor before formatting, so all three
            // channels use one scale.
            args[psscfa.kwbmit(2)] = color.R / psscfa.kwbmiv(20);
            args[psscfa.kwbmit(4)] = color.G / psscfa.kwbmiv(20);
            args[psscfa.kwbmit(3)] = color.B / psscfa.kwbmiv(20);
            // The result goes through the value setter, so an attached document is told about the
            // new value.
            wydtwf = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Produces an owned copy of a child for the copy constructor.
        /// </summary>
        private psscbs CloneChild(psscbv child)
        {
            return new psscbs(child) { pfxfpw = this };
        }

        #endregion
        
    }

    #endregion
}

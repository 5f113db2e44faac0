/*
 * Models a form field whose widgets carry its page and rectangle. The field itself keeps a name,
 * an appearance string, an alignment, flags, and a value that its own property cannot change.
 * Changes to appearance, flags, alignment and name reach the attached editor through
 * UpdateFormField, but only once both a document id and an editor are set. The editor and the
 * document id are copied down to every widget when assigned. Page index and the four coordinates
 * are read from and written to the first widget only. Instances are built by copying another
 * field, by adopting existing widgets, or by creating one new widget from a page and rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal class psscbz : psscbx, psscbt, psscaq, IDocumentObject, psscbu
    {
        private const string ImportIconScript = "event.target.buttonImportIcon();";

        private string fullName;
        private string defaultAppearance;
        private int alignment;
        private string fieldValue;
        private string name;
        private string alternateName;
        private pssccp formEditor;
        private IDocumentId documentId;
        private uint objNum;
        /// <summary>
        /// Widgets that place this field on pages; the first entry is the one used for page index
        /// and coordinates.
        /// </summary>
        private List<psscbv> widgets = new List<psscbv>();
        private List<string> options = new List<string>();
        /// <summary>
        /// Initial flag set, kept by the constructor that builds a new widget; the copy constructor
        /// replaces it with the source's flags.
        /// </summary>
        private pssccj flags = (pssccj) psscfa.kwbmit(49);
        public List<psscbv> wydtwd
        {
            get { return this.widgets; }
            protected set { this.widgets = value; }
        }

        public List<string> wydtwe
        {
            get { return this.options; }
            protected set { this.options = value; }
        }

        public string wydtwf
        {
            set
            {
                this.defaultAppearance = value;
                // Notification needs both a document id and an editor; without them the value is
                // only stored and no editor call is made.
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            get { return this.defaultAppearance; }
        }

        public pssccj wydtwg
        {
            set
            {
                this.flags = value;
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            // The constant is ORed in on every read, so its bits always appear in the result; for
            // example, storing zero through the setter still reads back that constant.
            get { return this.flags | (pssccj) psscfa.kwbmit(49); }
        }

        public string wydtwh
        {
            get { return psscez.kwbmiq(60289); }
        }

        public string wydtwi
        {
            get { return this.fullName; }
            protected set { this.fullName = value; }
        }

        public int wydtwj
        {
            set
            {
                this.alignment = value;
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            get { return this.alignment; }
        }

        public string Name
        {
            set
            {
                this.name = value;
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            get { return this.name; }
        }

        public string wydtwm
        {
            get { return psscez.kwbmiq(60336); }
        }

        public bool wydtwk
        {
            set
            {
                // Setting ORs the mask in and clearing ANDs with a second mask, both through the
                // wydtwg setter, which does the editor notification. Because the wydtwg getter
                // re-adds its fixed bits, those bits survive the AND.
                if (value)
                {
                    this.wydtwg = this.wydtwg | (pssccj) psscfa.kwbmit(0);
                }
                else
                {
                    this.wydtwg = this.wydtwg & (pssccj) psscfa.kwbmit(124);
                }
            }
            // HasFlag is true only when every bit of the mask is set.
            get { return this.wydtwg.HasFlag((pssccj) psscfa.kwbmit(0)); }
        }

        public string wydtwl
        {
            // Unlike the other setters, this one does not notify the editor.
            set { this.alternateName = value; }
            get { return this.alternateName; }
        }

        public string wydtwn
        {
            // The setter ignores its value, so the stored value only comes from the constructors.
            set { }
            get { return this.fieldValue; }
        }

        public pssccp wutcwk
        {
            set
            {
                // Each widget is cast to psscaq and given the same editor; the cast throws
                // InvalidCastException for a widget that does not implement it.
                this.formEditor = value;
                foreach (psscbv widget in this.wydtwd)
                {
                    ((psscaq) widget).wutcwk = value;
                }
            }
            get { return this.formEditor; }
        }

        public IDocumentId DocumentId
        {
            set
            {
                // The id is pushed to every widget currently in the list; widgets added later keep
                // whatever id they had.
                this.documentId = value;
                foreach (psscbv widget in this.wydtwd)
                {
                    widget.DocumentId = value;
                }
            }
            get { return this.documentId; }
        }

        public uint ObjNum
        {
            set { this.objNum = value; }
            get { return this.objNum; }
        }

        public uint PageIndex
        {
            set
            {
                // With no widgets the setter does nothing and the getter returns a fixed constant.
                if (this.wydtwd.Count != 0)
                {
                    this.wydtwd.First().PageIndex = value;
                }
            }
            get
            {
                if (this.wydtwd.Count == 0)
                {
                    return (uint) psscfa.kwbmit(1);
                }

                return this.wydtwd.First().PageIndex;
            }
        }

        public psscck Type
        {
            get { return (psscck) psscfa.kwbmit(72); }
        }

        public double wfjbkd
        {
            // Left coordinate, as the rectangle constructor stores left here; only the first
            // widget is read or written, and an empty list reads a fixed constant.
            set
            {
                if (this.wydtwd.Count != 0)
                {
                    ((psscbu) this.wydtwd.First()).wfjbkd = value;
                }
            }
            get
            {
                if (this.wydtwd.Count == 0)
                {
                    return (double) psscfa.kwbmiw(19);
                }

                return ((psscbu) this.wydtwd.First()).wfjbkd;
            }
        }

        /// <summary>
        /// Top coordinate, following the same first-widget rule.
        /// </summary>
        public double wfjbke
        {
            set
            {
                if (this.wydtwd.Count != 0)
                {
                    ((psscbu) this.wydtwd.First()).wfjbke = value;
                }
            }
            get
            {
                if (this.wydtwd.Count == 0)
                {
                    return (double) psscfa.kwbmiw(19);
                }

                return ((psscbu) this.wydtwd.First()).wfjbke;
            }
        }

        /// <summary>
        /// Right coordinate, following the same first-widget rule.
        /// </summary>
        public double wfjbkf
        {
            set
            {
                if (this.wydtwd.Count != 0)
                {
                    ((psscbu) this.wydtwd.First()).wfjbkf = value;
                }
            }
            get
            {
                if (this.wydtwd.Count == 0)
                {
                    return (double) psscfa.kwbmiw(19);
                }

                return ((psscbu) this.wydtwd.First()).wfjbkf;
            }
        }

        /// <summary>
        /// Bottom coordinate, following the same first-widget rule.
        /// </summary>
        public double wfjbkg
        {
            set
            {
                if (this.wydtwd.Count != 0)
                {
                    ((psscbu) this.wydtwd.First()).wfjbkg = value;
                }
            }
            get
            {
                if (this.wydtwd.Count == 0)
                {
                    return (double) psscfa.kwbmiw(19);
                }

                return ((psscbu) this.wydtwd.First()).wfjbkg;
            }
        }

        public void vnipyz(string str, int size, Color c)
        {
            // Every call throws NotImplementedException, so appearance for this field is set only
            // through wydtwf.
            throw new NotImplementedException(psscez.kwbmiq(60233));
        }

        internal psscbz(psscbt pdfFormField)
        {
            // Widgets are copied first so that the wutcwk and DocumentId property setters below
            // reach the new copies; reversing the order would leave the copies without editor or
            // id.
            this.wydtwd = pdfFormField.wydtwd.Select(this.CreateWidget).Cast<psscbv>().ToList<psscbv>();
            // Going through the property also assigns the editor to every copied widget.
            this.wutcwk = ((psscaq) pdfFormField).wutcwk;
            this.defaultAppearance = pdfFormField.wydtwf;
            this.flags = pdfFormField.wydtwg;
            this.name = pdfFormField.Name;
            this.alignment = pdfFormField.wydtwj;
            this.ObjNum = pdfFormField.ObjNum;
            this.DocumentId = pdfFormField.DocumentId;
            this.fullName = pdfFormField.wydtwi;
            this.fieldValue = pdfFormField.wydtwn;
        }

        internal psscbz(IDocumentId documentId, uint objNum, string buttonName, string buttonValue,
            IEnumerable<psscbv> pdfArFormFieldWidgets)
        {
            // Fresh lists replace the initializer ones, and flags are reset to the same default.
            this.widgets = new List<psscbv>();
            this.options = new List<string>();
            this.flags = (pssccj) psscfa.kwbmit(49);
            // The id goes straight into the field; the loop below hands it to each adopted widget,
            // along with this field as owner through pfxfpw.
            this.documentId = documentId;
            this.ObjNum = objNum;
            this.defaultAppearance = psscez.kwbmiq(60163);
            this.name = buttonName;
            this.fullName = buttonName;
            this.fieldValue = buttonValue;
            this.wydtwd.AddRange(pdfArFormFieldWidgets);
            this.wydtwd.ForEach(widget =>
            {
                widget.pfxfpw = this;
                widget.DocumentId = documentId;
            });
        }

        public psscbz(string fieldname, uint pageindex, double left, double top, double right, double bottom)
        {
            // Each new field gets one psscbs widget at the given page and rectangle, with left,
            // top, right and bottom stored in wfjbkd, wfjbke, wfjbkf and wfjbkg.
            this.defaultAppearance = psscez.kwbmiq(59611);
            this.name = fieldname;
            this.fullName = fieldname;
            psscbs widget = new psscbs();
            widget.PageIndex = pageindex;
            widget.wfjbkd = left;
            widget.wfjbke = top;
            widget.wfjbkf = right;
            widget.wfjbkg = bottom;
            widget.pfxfpy = psscez.kwbmiq(59639);
            widget.pfxfpv = (psscci) psscfa.kwbmit(3);
            // No document id or editor is set by this constructor, so setters do not notify until
            // both are assigned later.
            widget.pfxfpw = this;
            this.wydtwd.Add(widget);
        }

        /// <summary>
        /// Wraps a source widget in a new psscbs owned by this field; the copy constructor maps
        /// every source widget through it.
        /// </summary>
        private psscbs CreateWidget(psscbv widget)
        {
            return new psscbs(widget) {pfxfpw = this};
        }
    }
}

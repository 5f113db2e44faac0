/*
 * Models a form field whose allowed values come from its widgets' option lists, and which checks
 * every value assignment against them. The option list is rebuilt from the widgets on each read of
 * wydtwe, dropping entries that match one fixed string after trimming and lower-casing. Assigning
 * wydtwn checks the value case-insensitively, stores it, and passes it to the editor with
 * SetFormFieldValue. sggivs and ljtilu select by index and sggivt resets to a shared default, all
 * through that same check. Other setters notify the editor through UpdateFormField once a document
 * id and an editor are both present, and page and geometry come from the first widget.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal class psscca : psscbw, psscbx, psscbt, psscaq, IDocumentObject, psscbu
    {
        private string defaultAppearance;
        private string fullName;
        private int alignment;
        private string name;
        private string alternateName;
        private string fieldValue;
        private pssccp formEditor;
        private IDocumentId documentId;
        private uint objNum;
        /// <summary>
        /// Each widget contributes options through pfxfpt; the first also supplies page index and
        /// coordinates.
        /// </summary>
        private List<psscbv> widgets = new List<psscbv>();
        /// <summary>
        /// Default flags, kept by the widget-building constructor and replaced by the copy
        /// constructor.
        /// </summary>
        private pssccj flags = (pssccj) psscfa.kwbmit(53);
        public List<psscbv> wydtwd
        {
            get { return this.widgets; }
            protected set { this.widgets = value; }
        }

        public List<string> wydtwe
        {
            // Built anew on every access, so callers that read it several times, like sggivs,
            // enumerate the widgets each time, and changes to the returned list are not kept. The
            // filter trims and lower-cases each option, so an entry differing only in case or
            // surrounding spaces from the fixed string is dropped too.
            get { return this.wydtwd.SelectMany(widget => widget?.pfxfpt).Where(option => option?.ToLower().Trim() != psscez.kwbmiq(61108)).ToList(); }
        }

        public string wydtwf
        {
            set
            {
                this.defaultAppearance = value;
                // Notification needs both a document id and an editor; without them the value is
                // only stored.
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
            // Returns exactly the stored flags, with no fixed bits added.
            get { return this.flags; }
        }

        public string wydtwh
        {
            get { return psscez.kwbmiq(59530); }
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
            get { return psscez.kwbmiq(59572); }
        }

        public bool wydtwk
        {
            set
            {
                // Setting ORs the mask in and clearing ANDs with a second mask; the wydtwg setter
                // notifies the editor, and the check below notifies it again after the change.
                if (value)
                {
                    this.wydtwg = this.wydtwg | (pssccj) psscfa.kwbmit(0);
                }
                else
                {
                    this.wydtwg = this.wydtwg & (pssccj) psscfa.kwbmit(124);
                }

                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            // True only when every bit of the mask is set.
            get { return this.wydtwg.HasFlag((pssccj) psscfa.kwbmit(0)); }
        }

        public string wydtwl
        {
            set
            {
                this.alternateName = value;
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    this.wutcwk.UpdateFormField(this.DocumentId, this);
                }
            }
            get { return this.alternateName; }
        }

        public int ljtilu
        {
            // Setting an index selects the option through sggivs, with its range checks and
            // exceptions.
            set { this.sggivs(value); }
            // Both sides are trimmed and lower-cased before IndexOf, so a value stored as " Red "
            // matches option "red"; a value not in the list, or null, gives -1.
            get { return this.wydtwe.Select(option => option.Trim().ToLower()).ToList().IndexOf(this.wydtwn?.Trim().ToLower()); }
        }

        public psscck Type
        {
            get { return (psscck) psscfa.kwbmit(4); }
        }

        public string wydtwn
        {
            set
            {
                List<string> options = this.wydtwe;
                // Trim on a null value throws NullReferenceException before any check.
                string normalized = value.Trim().ToLower();
                // The value passes if it matches an option after trimming and lower-casing, or
                // equals one of two fixed strings. Otherwise a pssbpc is thrown carrying the value
                // and the joined option list, and nothing is stored.
                if ((!options.Select(option => option.Trim().ToLower()).Contains(normalized)) && (normalized != psscez.kwbmiq(59553))
                                                                                               && (normalized != psscez.kwbmiq(59474)))
                {
                    // Message pieces are placed by index and concatenated in array order.
                    string[] parts = new string[psscfa.kwbmit(64)];
                    parts[psscfa.kwbmit(1)] = psscez.kwbmiq(59517);
                    parts[psscfa.kwbmit(0)] = value;
                    parts[psscfa.kwbmit(2)] = psscez.kwbmiq(59415);
                    parts[psscfa.kwbmit(4)] = String.Join(psscez.kwbmiq(61020), options);
                    parts[psscfa.kwbmit(3)] = psscez.kwbmiq(59852);
                    throw new pssbpc(String.Concat(parts));
                }

                // The value is stored and sent as given, not in its lowered form.
                this.fieldValue = value;
                if ((!(this.DocumentId == null)) && (this.wutcwk != null))
                {
                    // Value changes go through SetFormFieldValue, not the UpdateFormField call the
                    // other setters use.
                    this.wutcwk.SetFormFieldValue(this.DocumentId, this, value);
                }
            }
            get { return this.fieldValue; }
        }

        public pssccp wutcwk
        {
            set
            {
                // Each widget is cast to psscaq and given the same editor.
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
                // The id is pushed to every widget currently in the list.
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
            // With no widgets the setter does nothing and the getter returns a fixed constant.
            set
            {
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

        /// <summary>
        /// Left coordinate; only the first widget is read or written, and an empty list reads a
        /// fixed constant.
        /// </summary>
        public double wfjbkd
        {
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
            // Builds an appearance string from the text, the size, and each color channel divided
            // by the same constant, then assigns it through wydtwf so the editor is notified.
            // InvariantCulture keeps any decimal separator in the numbers independent of the
            // current culture.
            string format = psscez.kwbmiq(59876);
            // Arguments are placed by index into the array handed to String.Format.
            object[] arguments = new object[psscfa.kwbmit(64)];
            arguments[psscfa.kwbmit(1)] = str;
            arguments[psscfa.kwbmit(0)] = size;
            arguments[psscfa.kwbmit(2)] = c.R / psscfa.kwbmiv(20);
            arguments[psscfa.kwbmit(4)] = c.G / psscfa.kwbmiv(20);
            arguments[psscfa.kwbmit(3)] = c.B / psscfa.kwbmiv(20);
            this.wydtwf = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, arguments);
        }

        internal psscca(psscbt pdfFormField)
        {
            // Widgets are copied and wrapped first so that the DocumentId setter below reaches the
            // copies.
            this.wydtwd = pdfFormField.wydtwd.Select(this.CreateWidget).Cast<psscbv>().ToList<psscbv>();
            // The editor is written to the field directly, so, unlike assigning wutcwk, the copied
            // widgets do not receive it here.
            this.formEditor = ((psscaq) pdfFormField).wutcwk;
            this.defaultAppearance = pdfFormField.wydtwf;
            this.flags = pdfFormField.wydtwg;
            this.name = pdfFormField.Name;
            this.ObjNum = pdfFormField.ObjNum;
            this.DocumentId = pdfFormField.DocumentId;
            this.fullName = pdfFormField.wydtwi;
            // The value is copied straight into the field, bypassing the option check in the
            // wydtwn setter.
            this.fieldValue = pdfFormField.wydtwn;
        }

        internal psscca(IDocumentId documentId, uint objNum, string buttonName, string buttonValue,
            IEnumerable<psscbv> pdfArFormFieldWidgets)
        {
            // Adopted widgets become owned by this field and take its document id; the button
            // value is stored without the option check.
            this.widgets = new List<psscbv>();
            this.flags = (pssccj) psscfa.kwbmit(53);
            this.documentId = documentId;
            this.ObjNum = objNum;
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

        /// <summary>
        /// Creates one psscbs widget on the given page and rectangle and stores the initial value
        /// directly, without the option check.
        /// </summary>
        public psscca(string fieldname, string fieldValue, uint pageindex,
            double left, double top, double right, double bottom)
        {
            this.name = fieldname;
            this.fullName = fieldname;
            this.fieldValue = fieldValue;
            psscbs widget = new psscbs();
            widget.PageIndex = pageindex;
            widget.wfjbkd = left;
            widget.wfjbke = top;
            widget.wfjbkf = right;
            widget.wfjbkg = bottom;
            widget.pfxfpw = this;
            this.wydtwd.Add(widget);
        }

        /// <summary>
        /// Shared, writable default used by sggivt; because it is assigned through wydtwn, it has
        /// to pass the option check.
        /// </summary>
        public static string smbtto = psscez.kwbmiq(61075);

        /// <summary>
        /// Selects an option by index, assigns it through wydtwn and returns the value read back.
        /// The three guards compare the option count and the index with constants and throw
        /// Exception with fixed messages; an index below the lower constant is then raised to it.
        /// The list indexer still throws ArgumentOutOfRangeException for an index outside the list,
        /// and since wydtwe is rebuilt for each guard, the widgets are enumerated on every check.
        /// </summary>
        public string sggivs(int selectedIndex = -1)
        {
            if (this.wydtwe.Count < psscfa.kwbmit(0))
            {
                throw new Exception(psscez.kwbmiq(59831));
            }

            if (this.wydtwe.Count > psscfa.kwbmit(0) && selectedIndex < psscfa.kwbmit(1))
            {
                throw new Exception(psscez.kwbmiq(59771));
            }

            if (this.wydtwe.Count > psscfa.kwbmit(1) && selectedIndex >= this.wydtwe.Count)
            {
                // String.Format here uses the current culture, unlike vnipyz.
                throw new Exception(String.Format(psscez.kwbmiq(61142), this.wydtwe.Count));
            }

            if (selectedIndex < psscfa.kwbmit(1))
            {
                selectedIndex = psscfa.kwbmit(1);
            }

            // The chosen option comes from the list itself, so it passes the setter's check, and
            // the editor is notified with it.
            this.wydtwn = this.wydtwe[selectedIndex];
            return this.wydtwn;
        }

        public void sggivt()
        {
            // Throws pssbpc if the shared default matches neither an option nor one of the two
            // accepted fixed strings.
            this.wydtwn = psscca.smbtto;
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

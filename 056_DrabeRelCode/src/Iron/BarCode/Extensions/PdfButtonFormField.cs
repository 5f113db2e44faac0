/*
 * Models a PDF form button field whose geometry and page are read from and written to the first of
 * its widgets, while appearance, flags, dictionary number and name live on the field itself. Those
 * four setters store the value and then push the whole field to the owning document through
 * UpdateFormField, but only once both DocumentId and xckldg are set. Before that, changes stay
 * local. The document reference and document id are pushed down to every widget, so the parent and
 * its widgets share one id and one document. The constructors build the widget list first and link
 * each widget back to this field through ihwqok.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a button field on a PDF Form that can have one or more widgets associated with it
    /// </summary>
    internal class PdfButtonFormField : aieutg, aieutc, aieurz, IronSoftware.IDocumentObject, aieutd
    {
        /// <summary>
        /// The set of all widgets associated with this form field
        /// </summary>
        public List<aieute> xcepwg { get; protected set; } = new List<aieute>();

        public List<String> xcepwh { get; protected set; } = new List<String>();

        /// <summary>
        /// Setting this while the field is detached (DocumentId or xckldg null) only updates the
        /// backing field; the document sees the value on a later update.
        /// </summary>
        public String xcepwi
        {
            get { return _defaultAppearance; }
            set
            {
                _defaultAppearance = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Any flags possessed by this field
        /// </summary>
        public aieuts xcepwj
        {
            // The getter always ORs in cmwgly, so that bit reads as set even after assigning a
            // value without it: setting 0 still reads back cmwgly.
            get { return _flags | aieuts.cmwgly; }
            set
            {
                _flags = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        public String xcepwk
        {
            get { return aieuwh.lnhjeq(4786); }
        }

        /// <summary>
        /// The fully-qualified, case-sensitive name of a field on a given form.
        /// </summary>
        public String xcepwl { get; protected set; }

        public Int32 xcepwm
        {
            get { return _dictionaryNumber; }
            set
            {
                _dictionaryNumber = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// The user-friendly name of a field on a given form.
        /// </summary>
        public String Name
        {
            get { return _name; }
            set
            {
                _name = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        public String xcepwp
        {
            get { return aieuwh.lnhjeq(4752); }
        }

        public Boolean xcepwn
        {
            // Reads through xcepwj, so the forced cmwgly bit is included here.
            get { return xcepwj.HasFlag(aieuts.cmwglr); }
            set
            {
                // Both branches assign through the xcepwj setter, which notifies the document when
                // attached; the value written back also stores cmwgly into _flags.
                if (value)
                {
                    xcepwj |= aieuts.cmwglr;
                }
                else
                {
                    xcepwj &= ~aieuts.cmwglr;
                }
            }
        }

        /// <summary>
        /// Plain auto-property: assigning it does not notify the document, unlike the other
        /// field-level settings.
        /// </summary>
        public String xcepwo { get; set; }

        public String xcepwq
        {
            get { return _value; }
            set
            {
            }
        }

        /// <summary>
        /// A reference to the PdfDocument instance that this object instance is associated with
        /// </summary>
        public aieutx xckldg
        {
            get { return _document; }
            set
            {
                _document = value;

                // Hands the same document reference to each widget through aieurz so widget-level
                // setters can notify it too.
                foreach (aieute curFormWidget in this.xcepwg)
                {
                    ((aieurz)curFormWidget).xckldg = value;
                }
            }
        }

        public IronSoftware.IDocumentId DocumentId
        {
            get { return _documentId; }
            set
            {
                _documentId = value;
                // Keeps every widget on the same document id as this field.
                foreach (aieute curFormWidget in this.xcepwg)
                {
                    curFormWidget.DocumentId = value;
                }
            }
        }

        public UInt32 ObjNum { get; set; }

        public UInt32 PageIndex
        {
            get
            {
                // With no widgets there is no page to report, so 0 is returned and a set is
                // ignored.
                if (xcepwg.Count == 0)
                {
                    return 0;
                }

                // Only the first widget's page is read or written; other widgets keep their own
                // pages.
                return xcepwg.First().PageIndex;
            }
            set
            {
                if (xcepwg.Count != 0)
                {
                    xcepwg.First().PageIndex = value;
                }
            }
        }

        public aieutt Type => aieutt.ckihis;

        public Double xcepwc
        {
            get
            {
                // -1 marks "no widget"; like the other three geometry properties, the value comes
                // only from the first widget.
                if (xcepwg.Count == 0)
                {
                    return -1;
                }

                return ((aieutd)xcepwg.First()).xcepwc;
            }
            set
            {
                if (xcepwg.Count != 0)
                {
                    ((aieutd)xcepwg.First()).xcepwc = value;
                }
            }
        }

        public Double xcepwd
        {
            get
            {
                if (xcepwg.Count == 0)
                {
                    return -1;
                }

                return ((aieutd)xcepwg.First()).xcepwd;
            }
            set
            {
                if (xcepwg.Count != 0)
                {
                    ((aieutd)xcepwg.First()).xcepwd = value;
                }
            }
        }

        public Double xcepwe
        {
            get
            {
                if (xcepwg.Count == 0)
                {
                    return -1;
                }

                return ((aieutd)xcepwg.First()).xcepwe;
            }
            set
            {
                if (xcepwg.Count != 0)
                {
                    ((aieutd)xcepwg.First()).xcepwe = value;
                }
            }
        }

        public Double xcepwf
        {
            get
            {
                if (xcepwg.Count == 0)
                {
                    return -1;
                }

                return ((aieutd)xcepwg.First()).xcepwf;
            }
            set
            {
                if (xcepwg.Count != 0)
                {
                    ((aieutd)xcepwg.First()).xcepwf = value;
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the button form field type by copying another form field
        /// </summary>
        /// <param name="other">Another instance of a form field</param>
        internal PdfButtonFormField(aieutc other)
        {
            // Each widget is copied and re-parented to this field, so the source field's widgets
            // are left untouched.
            this.xcepwg = other.xcepwg.Select(widget => new PdfFormWidget(widget) { ihwqok = this }).Cast<aieute>().ToList();
            // Runs after the widget list is built so the setter passes the document to the new
            // widgets.
            xckldg      = ((aieurz)other).xckldg;
            // DocumentId is still null here, so these setters store values without calling
            // UpdateFormField.
            this.xcepwi = other.xcepwi;
            this.xcepwj = other.xcepwj;
            this.Name   = other.Name;
            this.xcepwm = other.xcepwm;
            ((IronSoftware.IDocumentObject)this).ObjNum = other.ObjNum;
            // Set after the other copies, which propagates the id to the copied widgets and keeps
            // the earlier setters from notifying.
            this.DocumentId = other.DocumentId;
            this.xcepwl = other.xcepwl;
            // Written to the backing field directly, because the xcepwq setter does not store the
            // value.
            _value = other.xcepwq;
        }

        internal PdfButtonFormField(IronSoftware.IDocumentId documentId, UInt32 objNum, String name, String value, IEnumerable<aieute> widgets)
        {
            // The supplied widgets themselves are adopted, not copied, and are re-parented to this
            // field below.
            this.xcepwg.AddRange(widgets);
            // Assigned to the field rather than the property because the widgets are updated in
            // the loop further down; xckldg stays null, so the setters that follow do not notify.
            _documentId = documentId;
            this.ObjNum = objNum;
            this.xcepwi = aieuwh.lnhjeq(4763);
            this.Name = name;
            this.xcepwl = name;
            _value = value;
            this.xcepwg.ForEach(curFormWidget =>
            {
                curFormWidget.ihwqok = this;
                curFormWidget.DocumentId = documentId;
            });
        }

        public PdfButtonFormField(String name, UInt32 page, Double x, Double y, Double w, Double h)
        {
            this.xcepwi = aieuwh.lnhjeq(4846);
            this.Name   = name;
            this.xcepwl = name;
            // The initializer runs while the widget has no parent or document, so none of these
            // assignments send an annotation update.
            PdfFormWidget widget = new PdfFormWidget()
            {
                PageIndex = page,
                xcepwc    = x,
                xcepwd    = y,
                xcepwe    = w,
                xcepwf    = h,
                ihwqom    = aieuwh.lnhjeq(4815),
                ihwqoj    = aieutr.euveig
            };

            // Linked to the parent only after its properties are filled in.
            widget.ihwqok = this;

            this.xcepwg.Add(widget);
        }

        private String _defaultAppearance = null;
        private String _name = null;
        private Int32 _dictionaryNumber = 0;
        private aieutx _document = null;
        private String _value = null;
        private IronSoftware.IDocumentId _documentId;
        /// <summary>
        /// Starts with cmwgly, matching the bit the xcepwj getter always adds.
        /// </summary>
        private aieuts _flags = aieuts.cmwgly;
    }
}

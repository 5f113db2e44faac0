using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a choice field on a PDF Form that can have one or more widgets associated with it
    /// </summary>
    internal class PdfChoiceFormField : aieutf, aieutg, aieutc, aieurz, IronSoftware.IDocumentObject, aieutd
    {
        /// <summary>
        /// The set of all widgets associated with this form field
        /// </summary>
        public List<aieute> xcepwg { get; protected set; } = new List<aieute>();

        /// <summary>
        /// The options offered by the widgets of this form field
        /// </summary>
        public List<String> xcepwh
        {
            get
            {
                // Options are rebuilt on every read from all widgets in order, keeping duplicates
                // and dropping entries whose trimmed, lowercased text matches one fixed string.
                // Callers that index into the list must not let the widgets change in between.
                return xcepwg.SelectMany(curWidget => curWidget == null ? null : curWidget.ihwqoh)
                    .Where(curOption => curOption?.ToLower().Trim() != aieuwh.lnhjeq(4344)).ToList();
            }
        }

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
            // Unlike the button field, no flag is forced on when reading.
            get{ return _flags; }
            set{
                _flags = value;
                if(DocumentId != null && xckldg != null){
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }
        
        public String xcepwk
        {
            get { return aieuwh.lnhjeq(4893); }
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
            get { return aieuwh.lnhjeq(4889); }
        }

        public Boolean xcepwn
        {
            get { return xcepwj.HasFlag(aieuts.cmwglr); }
            set
            {
                if (value)
                {
                    xcepwj |= aieuts.cmwglr;
                }
                else
                {
                    xcepwj &= ~aieuts.cmwglr;
                }

                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        public String xcepwo
        {
            get { return _fontSubstitute; }
            set
            {
                _fontSubstitute = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.UpdateFormField(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected option. Attempting to set this with an invalid value will result in an exception
        /// </summary>
        /// <exception cref="Exception">Thrown if setting to an invalid selection value</exception>
        public Int32 nfntsu
        {
            get
            {
                List<String> options = xcepwh;
                // Matching is case-insensitive and ignores surrounding whitespace. The first match
                // wins, and -1 means the current value is not among the options. Example: options
                // " Red ", "blue" with value "BLUE" give 1.
                return options.Select(curOption => curOption.Trim().ToLower()).ToList().IndexOf(this.xcepwq?.Trim().ToLower());
            }
            set
            {
                // Setting the index goes through vyjnrq, which validates it and then sets xcepwq.
                vyjnrq(value);
            }
        }

        /// <summary>
        /// The selected value of this form field. Setting a value that is not one of the options results in an exception.
        /// </summary>
        public String xcepwq
        {
            get { return _value; }
            set
            {
                List<String> options = xcepwh;
                // A value is accepted if it matches an option after trimming and lowercasing, or
                // equals one of two fixed strings, which are allowed even when no option offers
                // them. The value stored is the original text, not the normalized one.
                String normalizedValue = value.Trim().ToLower();
                if (!options.Select(curOption => curOption.Trim().ToLower()).Contains(normalizedValue) && normalizedValue != aieuwh.lnhjeq(4868) && normalizedValue != aieuwh.lnhjeq(4965))
                {
                    // Aggregate has no seed, so with an empty option list it throws
                    // InvalidOperationException instead of this exception.
                    throw new aieugn(aieuwh.lnhjeq(4947) + value + aieuwh.lnhjeq(5042) + options.Aggregate((curRes, curOption) => curRes + aieuwh.lnhjeq(4314) + curOption) + aieuwh.lnhjeq(5119));
                }

                // The value is stored before the document is told, and it goes through
                // SetFormFieldValue rather than UpdateFormField.
                _value = value;
                if (DocumentId != null && xckldg != null)
                {
                    xckldg.SetFormFieldValue(DocumentId, this, value);
                }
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

                // Only widgets already in xcepwg get the new document.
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
                foreach (aieute curFormWidget in this.xcepwg)
                {
                    curFormWidget.DocumentId = value;
                }
            }
        }

        /// <summary>
        /// Unlike the widget's ObjNum there is no fallback, so zero stays zero.
        /// </summary>
        public UInt32 ObjNum
        {
            get { return _objNum; }
            set { _objNum = value; }
        }

        public UInt32 PageIndex
        {
            get
            {
                if (xcepwg.Count == 0)
                {
                    return 0;
                }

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
        
        public Double xcepwc
        {
            get
            {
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

        public aieutt Type { get { return aieutt.ckihip; } }

        /// <summary>
        /// The value that clears the field
        /// </summary>
        public static String belfvx = aieuwh.lnhjeq(4343);

        /// <summary>
        /// Creates a new instance of the PdfChoiceFormField by copying another form field
        /// </summary>
        /// <param name="other">Another instance of a form field</param>
        internal PdfChoiceFormField(aieutc other)
        {
            // Clones are re-parented to this field and keep the document they copied from the
            // source widgets. _document is written directly, so no propagation runs, and
            // DocumentId is assigned after the setters, so none of them sends an update while
            // copying.
            this.xcepwg = other.xcepwg.Select(widget => new PdfFormWidget(widget) { ihwqok = this }).Cast<aieute>().ToList();
            _document   = ((aieurz)other).xckldg;
            this.xcepwi = other.xcepwi;
            this.xcepwj = other.xcepwj;
            this.Name   = other.Name;
            this.ObjNum = other.ObjNum;
            this.DocumentId = other.DocumentId;
            this.xcepwl = other.xcepwl;
            _value = other.xcepwq;
        }

        internal PdfChoiceFormField(IronSoftware.IDocumentId documentId, UInt32 objNum, String name, String value, IEnumerable<aieute> widgets)
        {
            this.ObjNum = objNum;
            this.Name = name;
            this.xcepwl = name;
            _value = value;
            this.xcepwg.AddRange(widgets);
            _documentId = documentId;
            this.xcepwg.ForEach(curFormWidget =>
            {
                curFormWidget.ihwqok = this;
                curFormWidget.DocumentId = documentId;
            });
        }

        /// <summary>
        /// Creates a new instance of the PdfChoiceFormField class that contains a single form field widget represented by the x,y,width,and height provided
        /// </summary>
        /// <param name="name">The name of the form field</param>
        /// <param name="value">The value of the form field</param>
        /// <param name="widgetPage">The index of the page that the form field widget should be placed on (0 is the first page)</param>
        /// <param name="x">The x-coordinate of the form field widget</param>
        /// <param name="y">The y-coordinate of the form field widget</param>
        /// <param name="w">The width of the form field widget</param>
        /// <param name="h">The height of the form field widget</param>
        public PdfChoiceFormField(String name, String value, UInt32 widgetPage, Double x, Double y, Double w, Double h)
        {
            // The value goes straight into the backing field because there are no widgets and so
            // no options yet, and the xcepwq check would reject it.
            this.Name = name;
            this.xcepwl = name;
            _value = value;
            // The widget starts with no parent, so its setters send nothing, and it has no options
            // either.
            PdfFormWidget widget = new PdfFormWidget()
            {
                PageIndex = widgetPage,
                xcepwc = x,
                xcepwd = y,
                xcepwe = w,
                xcepwf = h
            };
            widget.ihwqok = this;
            this.xcepwg.Add(widget);
        }

        /// <summary>
        /// Sets the selected option for this form field. Attempting to set this with an invalid index will result in an exception.
        /// </summary>
        /// <param name="index">The index of the option to select</param>
        /// <returns>The selected option</returns>
        /// <exception cref="Exception">Thrown if setting to an invalid selection value</exception>
        public String vyjnrq(Int32 index = -1)
        {
            // No options always throws. A negative index throws when there are two or more
            // options, and an index at or past the count throws. With exactly one option a
            // negative index, the default, selects it. Example: options A, B with index 1 select
            // B, and option A alone with index -1 selects A.
            if (xcepwh.Count < 1)
            {
                throw new Exception(aieuwh.lnhjeq(4150));
            }

            if (xcepwh.Count > 1 && index < 0)
            {
                throw new Exception(aieuwh.lnhjeq(4099));
            }

            if (xcepwh.Count > 0 && index >= xcepwh.Count)
            {
                throw new Exception(string.Format(aieuwh.lnhjeq(4273), xcepwh.Count));
            }

            if (index < 0)
            {
                index = 0;
            }

            // The chosen option is assigned through the xcepwq setter, so the document is updated
            // and the selection is returned as stored.
            xcepwq = xcepwh[index];
            return xcepwq;
        }

        /// <summary>
        /// Remove any kind of value.
        /// </summary>
        public void vyjnrr()
        {
            xcepwq = belfvx;
        }

        private String _defaultAppearance = null;
        private String _name = null;
        private String _fontSubstitute = null;
        private String _value = null;
        /// <summary>
        /// Choice fields start with cmwglx, while button fields start with cmwgly.
        /// </summary>
        private aieuts _flags = aieuts.cmwglx;
        private Int32 _dictionaryNumber = 0;
        private aieutx _document = null;
        private IronSoftware.IDocumentId _documentId;
        private UInt32 _objNum;
    }
}

/*
 * Models a form field whose value is chosen from a fixed two-entry option list, and which owns one
 * or more widgets (cntier) holding a page index and four rectangle values. Most setters store the
 * value locally, then call the handler's UpdateFormField once both DocumentId and xegrlb are set.
 * The value property wsxnbk calls SetFormFieldValue instead. If either DocumentId or xegrlb is
 * missing, the change stays local. Assigning a handler or a DocumentId copies it onto every
 * current widget, and the page and rectangle properties read and write the first widget. rebwhp,
 * and the kjxkyg setter through it, pick an entry of wsxnbb and write it through wsxnbk, while
 * rebwhq writes the shared static default phqelu.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Implements the same field interfaces as cntien plus cnties, so either class can be passed
    /// where a cntiep field is expected, including as the source of the other's copy constructor.
    /// </summary>
    internal class cntiem : cnties, cntiet, cntiep, cntidm, IronSoftware.Abstractions.Pdf.IPdfDocumentObject, IronSoftware.Abstractions.IDocumentObject, cntieq
    {
        /// <summary>
        /// Receives every pushed change. While it is null, setters only update local state.
        /// </summary>
        private cntifl formHandler;

        /// <summary>
        /// One of the two gates for every push; its setter also mirrors the id onto each widget
        /// present at that moment.
        /// </summary>
        private IronSoftware.Abstractions.Pdf.IDocumentId documentId;

        private string defaultAppearance;

        /// <summary>
        /// Bit set read and changed by wsxnbh through HasFlag, OR and AND, always via the wsxnbd
        /// property.
        /// </summary>
        private cntiff flags;

        /// <summary>
        /// Written only through the protected wsxnbf setter. Every constructor sets it to the same
        /// name it gives Name, and the Name setter leaves it alone, so it keeps the name the field
        /// was created with.
        /// </summary>
        private string originalName;

        private int intSetting;

        private string name;

        private string text;

        private string fieldValue;

        private uint objectNumber;

        /// <summary>
        /// The setter is protected, so outside code can only change membership by mutating the
        /// returned list. Widgets added that way skip the parent and DocumentId wiring the
        /// constructors perform.
        /// </summary>
        public List<cntier> wsxnba
        {
            get
            {
                return widgets;
            }

            protected set
            {
                widgets = value;
            }
        }

        /// <summary>
        /// A new two-element list is built on every read, so adding to the returned list changes
        /// nothing; rebwhp indexes into this list.
        /// </summary>
        public List<string> wsxnbb
        {
            get
            {
                return new List<string> { cntiij.hvdwhf(646), cntiij.hvdwhf(1376) };
            }
        }

        /// <summary>
        /// Pushes the handler to the widgets present now. A widget added later keeps whatever
        /// handler it already had.
        /// </summary>
        public cntifl xegrlb
        {
            get
            {
                return formHandler;
            }

            set
            {
                formHandler = value;
                foreach (var child in wsxnba)
                {
                    child.xegrlb = value;
                }
            }
        }

        /// <summary>
        /// Mirrors the id onto current widgets. Nothing is pushed here, since the id is itself one
        /// of the push gates.
        /// </summary>
        public IronSoftware.Abstractions.Pdf.IDocumentId DocumentId
        {
            get
            {
                return documentId;
            }

            set
            {
                documentId = value;
                foreach (var child in wsxnba)
                {
                    child.DocumentId = value;
                }
            }
        }

        /// <summary>
        /// Holds the appearance string that wxhoca builds. Assigning it pushes the whole field
        /// through UpdateFormField when attached.
        /// </summary>
        public string wsxnbc
        {
            get
            {
                return defaultAppearance;
            }

            set
            {
                defaultAppearance = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public cntiff wsxnbd
        {
            get
            {
                return flags;
            }

            set
            {
                flags = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string wsxnbe
        {
            get
            {
                return cntiij.hvdwhf(1383);
            }
        }

        public string wsxnbf
        {
            get
            {
                return originalName;
            }

            protected set
            {
                originalName = value;
            }
        }

        public int wsxnbg
        {
            get
            {
                return intSetting;
            }

            set
            {
                intSetting = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string wsxnbj
        {
            get
            {
                return cntiij.hvdwhf(1391);
            }
        }

        public bool wsxnbh
        {
            get
            {
                // HasFlag returns true only when every bit of the mask is set in wsxnbd.
                return wsxnbd.HasFlag((cntiff)cntiik.hvdwhi(0));
            }

            set
            {
                // Both branches rewrite wsxnbd through its setter, so the combined bit set stays
                // the only stored state for this flag.
                if (value)
                {
                    wsxnbd |= (cntiff)cntiik.hvdwhi(0);
                }
                else
                {
                    wsxnbd &= (cntiff)cntiik.hvdwhi(128);
                }

                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public string wsxnbi
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public int kjxkyg
        {
            get
            {
                // Null is treated as empty before lowercasing and trimming. For example, "  Off "
                // becomes "off" and "   " becomes "", so case and surrounding spaces never affect
                // the comparison below.
                string val = (wsxnbk ?? string.Empty).ToLower().Trim();
                // A blank result, or a match with any of four fixed strings, selects the first
                // result; anything else selects the second.
                return string.IsNullOrWhiteSpace(val) ||
                    val == cntiij.hvdwhf(1399) ||
                    val == cntiij.hvdwhf(1403) ||
                    val == cntiij.hvdwhf(1406) ||
                    val == cntiij.hvdwhf(1348)
                    ? cntiik.hvdwhi(1)
                    : cntiik.hvdwhi(0);
            }

            set
            {
                // The integer is not stored. It selects an option through rebwhp, which overwrites
                // the value and can throw for an out-of-range index.
                rebwhp(value);
            }
        }     public cntifg Type => (cntifg)cntiik.hvdwhi(2);

        /// <summary>
        /// Value property. Unlike the other setters, it pushes through SetFormFieldValue and passes
        /// the new value along with the field.
        /// </summary>
        public string wsxnbk
        {
            get
            {
                return fieldValue;
            }

            set
            {
                fieldValue = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.SetFormFieldValue(DocumentId, this, value);
                }
            }
        }     public uint ObjNum
        {
            get
            {
                return objectNumber;
            }

            set
            {
                objectNumber = value;
            }
        }

        public uint PageIndex
        {
            get
            {
                // With no widgets, the getter returns a fixed fallback page and the setter drops
                // the write.
                if (wsxnba.Count == cntiik.hvdwhi(0))
                {
                    return (uint)cntiik.hvdwhi(1);
                }

                return wsxnba.First().PageIndex;
            }

            set
            {
                if (wsxnba.Count != cntiik.hvdwhi(0))
                {
                    wsxnba.First().PageIndex = value;
                }
            }
        }     public double wsxnaw
        {
            get
            {
                // wsxnaw through wsxnaz all follow this rule: read from and write to the first
                // widget, return one fixed fallback when the list is empty, and silently ignore
                // writes in that case.
                if (wsxnba.Count == cntiik.hvdwhi(0))
                {
                    return cntiik.hvdwhl(22);
                }

                return wsxnba.First().wsxnaw;
            }

            set
            {
                if (wsxnba.Count != cntiik.hvdwhi(0))
                {
                    wsxnba.First().wsxnaw = value;
                }
            }
        }

        public double wsxnax
        {
            get
            {
                if (wsxnba.Count == cntiik.hvdwhi(0))
                {
                    return cntiik.hvdwhl(22);
                }

                return wsxnba.First().wsxnax;
            }

            set
            {
                if (wsxnba.Count != cntiik.hvdwhi(0))
                {
                    wsxnba.First().wsxnax = value;
                }
            }
        }

        public double wsxnay
        {
            get
            {
                if (wsxnba.Count == cntiik.hvdwhi(0))
                {
                    return cntiik.hvdwhl(22);
                }

                return wsxnba.First().wsxnay;
            }

            set
            {
                if (wsxnba.Count != cntiik.hvdwhi(0))
                {
                    wsxnba.First().wsxnay = value;
                }
            }
        }

        public double wsxnaz
        {
            get
            {
                if (wsxnba.Count == cntiik.hvdwhi(0))
                {
                    return cntiik.hvdwhl(22);
                }

                return wsxnba.First().wsxnaz;
            }

            set
            {
                if (wsxnba.Count != cntiik.hvdwhi(0))
                {
                    wsxnba.First().wsxnaz = value;
                }
            }
        }     public void wxhoca(string fontName, int fontSize, System.Drawing.Color color)
        {
            // Formats a fixed template with the font name, the size and the R, G and B channels,
            // each divided by a common scale. InvariantCulture keeps the decimal separator a
            // period whatever the thread culture. Array slots left unfilled stay null, which
            // string.Format renders as empty text.
            string value = cntiij.hvdwhf(1316);
            object[] args = new object[cntiik.hvdwhi(10)];
            args[cntiik.hvdwhi(1)] = fontName;
            args[cntiik.hvdwhi(0)] = fontSize;
            args[cntiik.hvdwhi(2)] = color.R / cntiik.hvdwhk(21);
            args[cntiik.hvdwhi(4)] = color.G / cntiik.hvdwhk(21);
            args[cntiik.hvdwhi(3)] = color.B / cntiik.hvdwhk(21);
            // Assigning through wsxnbc rather than the field pushes the new appearance to the
            // handler when one is attached.
            wsxnbc = string.Format(System.Globalization.CultureInfo.InvariantCulture, value, args);
        }

        /// <summary>
        /// Copies another field. Its widgets are cloned, and the handler, flags, name, id and value
        /// go straight into backing fields, so constructing a copy never pushes an update, even
        /// when the source is attached.
        /// </summary>
        internal cntiem(cntiep source)
        {
            // ToList runs CopyWidget for each source widget right away, giving this copy its own
            // cntieo objects parented to it.
            this.wsxnba = source.wsxnba.Select(CopyWidget).Cast<cntier>().ToList();
            formHandler = source.xegrlb;
            defaultAppearance = source.wsxnbc;
            flags = source.wsxnbd;
            name = source.Name;
            ObjNum = source.ObjNum;
            documentId = source.DocumentId;
            wsxnbf = source.wsxnbf;
            fieldValue = source.wsxnbk;
        }

        /// <summary>
        /// Wraps an existing document object. The caller supplies the id, object number, name,
        /// initial value and the widgets to adopt.
        /// </summary>
        internal cntiem(IronSoftware.Abstractions.Pdf.IDocumentId id, uint objNum, string fieldName, string initialValue, IEnumerable<cntier> children)
        {
            widgets = new List<cntier>();
            // widgets is still empty here, so the DocumentId cascade reaches nothing and the
            // ForEach below assigns the id instead. Name goes through its setter, but formHandler
            // is still null, so nothing is pushed.
            DocumentId = id;
            ObjNum = objNum;
            Name = fieldName;
            wsxnbf = fieldName;
            fieldValue = initialValue;
            wsxnba.AddRange(children);
            // Re-parents each adopted widget so that its own setters can pass this field to the
            // handler's UpdateFormFieldAnnotation.
            wsxnba.ForEach(delegate(cntier widget)
            {
                widget.jpkajz = this;
                widget.DocumentId = DocumentId;
            });
        }

        /// <summary>
        /// Creates a detached field with one new widget at the given page and rectangle. With no
        /// DocumentId or handler set, nothing is pushed until both are assigned.
        /// </summary>
        public cntiem(string fieldName, string initialValue, uint page, double rect0, double rect1, double rect2, double rect3)
        {
            name = fieldName;
            wsxnbf = fieldName;
            fieldValue = initialValue;
            cntieo item = new cntieo
            {
                PageIndex = page,
                wsxnaw = rect0,
                wsxnax = rect1,
                wsxnay = rect2,
                wsxnaz = rect3
            };
            item.jpkajz = this;
            // Adding works even though widgets is declared below, because field initializers run
            // before any constructor body.
            wsxnba.Add(item);
        }

        private List<cntier> widgets = new List<cntier>();

        private cntieo CopyWidget(cntier widget)
        {
            // The object initializer runs after the cntieo copy constructor, so it replaces the
            // parent copied from the source widget with this field.
            return new cntieo(widget) { jpkajz = this };
        }

        /// <summary>
        /// Picks an option by index and writes it as the value. An index below the first threshold,
        /// including the default -1, is replaced by a fixed index, and one above the second
        /// threshold throws. The write goes through wsxnbk, so it is pushed when attached, and the
        /// stored value is returned.
        /// </summary>
        public string rebwhp(int index = -1)
        {
            if (index < cntiik.hvdwhi(1))
            {
                index = cntiik.hvdwhi(0);
            }

            if (index > cntiik.hvdwhi(0))
            {
                throw new Exception(cntiij.hvdwhf(1303));
            }

            wsxnbk = wsxnbb[index];
            return wsxnbk;
        }

        public void rebwhq()
        {
            // Writes the shared default through wsxnbk, so the reset reaches the handler like any
            // other value write.
            wsxnbk = phqelu;
        }

        /// <summary>
        /// Public, static and writable, so assigning it changes what rebwhq writes for every
        /// instance.
        /// </summary>
        public static string phqelu = cntiij.hvdwhf(1485);
    }
}

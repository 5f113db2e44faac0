/*
 * Models a form field that keeps a stored list of choice strings (wsxnbb) alongside its value,
 * flags, appearance text and widgets. Setters store locally, then call UpdateFormField on the
 * handler, or SetFormFieldValue for the value, only when both DocumentId and xegrlb are set.
 * Handler and id assignments cascade onto the current widgets. Three boolean properties, tuktwj,
 * tuktwk and tuktwl, each expose one mask of the flag set, and both constructors that build a
 * fresh field start from the mask tuktwl tests. Page and rectangle values come from the first
 * widget, with fixed fallbacks when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Unlike cntiem, it does not implement cnties, and its wsxnbb is a settable stored list rather
    /// than a fixed pair rebuilt on each read.
    /// </summary>
    internal class cntien : cntiet, cntiep, cntidm, IronSoftware.Abstractions.Pdf.IPdfDocumentObject, IronSoftware.Abstractions.IDocumentObject, cntieq
    {
        /// <summary>
        /// Stays null in both non-copy constructors, so nothing built by them is pushed until a
        /// handler is assigned.
        /// </summary>
        private cntifl formHandler;

        private IronSoftware.Abstractions.Pdf.IDocumentId documentId;

        private string defaultAppearance;

        /// <summary>
        /// Bit set shared by tuktwj, tuktwk, tuktwl and wsxnbh. All four modify it through wsxnbd,
        /// so each change is pushed when attached.
        /// </summary>
        private cntiff flags;

        private string originalName;

        private int intSetting;

        private string name;

        private uint objectNumber;

        private string text;

        private string fieldValue;

        /// <summary>
        /// Widgets of the field. The position and page properties use only the first one, and the
        /// protected setter leaves in-place list edits as the only way to change membership from
        /// outside.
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
        }     public bool tuktwj
        {
            get
            {
                // HasFlag is true only when every bit of this mask is set, so a partially set mask
                // reads as false.
                return wsxnbd.HasFlag((cntiff)cntiik.hvdwhi(1110));
            }

            set
            {
                // Turning the flag on ORs the mask in, and turning it off ANDs with a second mask.
                // Both go through wsxnbd, whose setter handles the push.
                if (value)
                {
                    wsxnbd |= (cntiff)cntiik.hvdwhi(1110);
                }
                else
                {
                    wsxnbd &= (cntiff)cntiik.hvdwhi(1111);
                }
            }
        }

        public bool tuktwk
        {
            get
            {
                // Same pattern as tuktwj, with its own pair of set and clear masks.
                return wsxnbd.HasFlag((cntiff)cntiik.hvdwhi(75));
            }

            set
            {
                if (value)
                {
                    wsxnbd |= (cntiff)cntiik.hvdwhi(75);
                }
                else
                {
                    wsxnbd &= (cntiff)cntiik.hvdwhi(1112);
                }
            }
        }

        /// <summary>
        /// The handler goes to the widgets present now. Widgets added afterwards keep their own
        /// handler.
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
        /// Mirrors the id onto current widgets. Setting the id alone never pushes, since it is one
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
        /// The setter replaces the whole list and pushes an update. Adding to or removing from the
        /// returned list in place changes the options without any push.
        /// </summary>
        public List<string> wsxnbb
        {
            get
            {
                return options;
            }

            set
            {
                options = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }     public string wsxnbc
        {
            get
            {
                return defaultAppearance;
            }

            set
            {
                // wxhoca writes here, and the two non-copy constructors seed the field with
                // different fixed strings.
                defaultAppearance = value;
                if (DocumentId != null && xegrlb != null)
                {
                    xegrlb.UpdateFormField(DocumentId, this);
                }
            }
        }

        public bool tuktwl
        {
            get
            {
                // Tests the same mask the non-copy constructors store as the initial flags, so
                // fields built by them start with tuktwl true.
                return wsxnbd.HasFlag((cntiff)cntiik.hvdwhi(51));
            }

            set
            {
                if (value)
                {
                    wsxnbd |= (cntiff)cntiik.hvdwhi(51);
                }
                else
                {
                    wsxnbd &= (cntiff)cntiik.hvdwhi(1113);
                }
            }
        }

        /// <summary>
        /// Every flag property funnels into this setter, making it the single push point for flag
        /// changes.
        /// </summary>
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
                return cntiij.hvdwhf(1489);
            }
        }

        /// <summary>
        /// The constructors set this once to the creation name; Name's setter never touches it.
        /// </summary>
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
        }     public double wsxnaz
        {
            get
            {
                // Fallback when there are no widgets. The setter below likewise drops the write
                // instead of creating a widget.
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
        }

        /// <summary>
        /// Same channel scaling and InvariantCulture formatting as cntiem's wxhoca, but with its
        /// own template. The result goes through wsxnbc and is pushed when attached.
        /// </summary>
        public void wxhoca(string fontName, int fontSize, System.Drawing.Color color)
        {
            string value = cntiij.hvdwhf(1442);
            object[] args = new object[cntiik.hvdwhi(10)];
            args[cntiik.hvdwhi(1)] = fontName;
            args[cntiik.hvdwhi(0)] = fontSize;
            args[cntiik.hvdwhi(2)] = color.R / cntiik.hvdwhk(21);
            args[cntiik.hvdwhi(4)] = color.G / cntiik.hvdwhk(21);
            args[cntiik.hvdwhi(3)] = color.B / cntiik.hvdwhk(21);
            wsxnbc = string.Format(System.Globalization.CultureInfo.InvariantCulture, value, args);
        }

        /// <summary>
        /// Changing the name leaves wsxnbf untouched, so the creation name survives a rename.
        /// </summary>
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
                return cntiij.hvdwhf(1418);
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

        /// <summary>
        /// A field with no widgets reports a fixed fallback page, and setting the page then has no
        /// effect.
        /// </summary>
        public uint PageIndex
        {
            get
            {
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
        }

        public bool wsxnbh
        {
            get
            {
                // Reads the same bit that cntiem's wsxnbh reads.
                return wsxnbd.HasFlag((cntiff)cntiik.hvdwhi(0));
            }

            // Writes through wsxnbd and then calls UpdateFormField itself as well.
            set
            {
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

        /// <summary>
        /// Rectangle values wsxnaw through wsxnaz forward to the first widget, like PageIndex.
        /// </summary>
        public double wsxnaw
        {
            get
            {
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
        }     public cntifg Type => (cntifg)cntiik.hvdwhi(3);

        /// <summary>
        /// Value property. It pushes through SetFormFieldValue with the new value rather than
        /// through UpdateFormField.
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
        }     private List<cntier> widgets = new List<cntier>();

        /// <summary>
        /// Initialized at declaration so that the copy constructor and the public constructor can
        /// AddRange into it directly.
        /// </summary>
        private List<string> options = new List<string>();

        /// <summary>
        /// Copies another field. Options are appended into this field's own list, so later in-place
        /// edits to either list stay separate. The flags, name, value and handler go into fields
        /// directly, so constructing a copy pushes nothing.
        /// </summary>
        internal cntien(cntiep source)
        {
            // Clones each source widget with this field as parent before DocumentId is assigned
            // below.
            this.wsxnba = source.wsxnba.Select(CopyWidget).Cast<cntier>().ToList();
            options.AddRange(source.wsxnbb);
            formHandler = source.xegrlb;
            defaultAppearance = source.wsxnbc;
            flags = source.wsxnbd;
            name = source.Name;
            this.ObjNum = source.ObjNum;
            // Set through its setter after cloning, so the id is mirrored onto every copied
            // widget.
            this.DocumentId = source.DocumentId;
            wsxnbf = source.wsxnbf;
            fieldValue = source.wsxnbk;
        }

        /// <summary>
        /// Wraps an existing document object with its id, object number, name, initial value,
        /// choice list and widgets to adopt.
        /// </summary>
        internal cntien(IronSoftware.Abstractions.Pdf.IDocumentId id, uint objNum, string fieldName, string initialValue, IEnumerable<string> choices, IEnumerable<cntier> children)
        {
            widgets = new List<cntier>();
            options = new List<string>();
            // widgets is empty at this point, so the cascade reaches nothing and the ForEach below
            // assigns the id to each child. No handler is set, so construction pushes nothing.
            DocumentId = id;
            ObjNum = objNum;
            defaultAppearance = cntiij.hvdwhf(1429);
            name = fieldName;
            wsxnbf = fieldName;
            fieldValue = initialValue;
            // Starts with the mask tuktwl tests, whatever flags the document object carried.
            flags = (cntiff)cntiik.hvdwhi(51);
            options.AddRange(choices);
            wsxnba.AddRange(children);
            // Re-parents each adopted widget so its setters pass this field to
            // UpdateFormFieldAnnotation.
            wsxnba.ForEach(delegate(cntier widget)
            {
                widget.jpkajz = this;
                widget.DocumentId = DocumentId;
            });
        }

        /// <summary>
        /// Creates a detached choice field with one widget at the given page and rectangle plus the
        /// supplied choices. Without an id or handler, nothing is pushed.
        /// </summary>
        public cntien(string fieldName, string initialValue, uint page, double rect0, double rect1, double rect2, double rect3, IEnumerable<string> choices)
        {
            defaultAppearance = cntiij.hvdwhf(1132);
            name = fieldName;
            wsxnbf = fieldName;
            fieldValue = initialValue;
            flags = (cntiff)cntiik.hvdwhi(51);
            cntieo item = new cntieo
            {
                PageIndex = page,
                wsxnaw = rect0,
                wsxnax = rect1,
                wsxnay = rect2,
                wsxnaz = rect3
            };
            item.jpkajz = this;
            wsxnba.Add(item);
            options.AddRange(choices);
        }

        private cntieo CopyWidget(cntier widget)
        {
            // The initializer runs after the cntieo copy constructor, replacing the source's
            // parent with this field.
            return new cntieo(widget) { jpkajz = this };
        }
    }
}

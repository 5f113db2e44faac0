/*
 * Models one widget of a form field: a page index, four rectangle values, a caption, appearance
 * name, state, kind and a list of option names, linked to its parent field through jpkajz. Its
 * visible setters store locally and then call the handler's UpdateFormFieldAnnotation with the
 * document id, the parent and this widget, but only when all three are set. Assigning the id, the
 * parent or the handler themselves pushes nothing. The field classes rely on this when they clone
 * widgets, re-parent them and cascade handler and id onto them.
 */
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    internal class cntieo : cntier, cntieq, cntidm, IronSoftware.Abstractions.Pdf.IPdfDocumentObject, IronSoftware.Abstractions.IDocumentObject
    {
        private string caption;

        private string appearanceName;

        /// <summary>
        /// Parent field. It is a push gate, it is passed to the handler with each update, and it is
        /// the fallback source of ObjNum.
        /// </summary>
        private cntiep parent;

        private cntifl formHandler;

        private double rect3;

        private uint objectNumber;

        private string state;

        private uint pageIndex;

        private IronSoftware.Abstractions.Pdf.IDocumentId documentId;

        private double rect0;

        private double rect1;

        private double rect2;

        public string jpkajx
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }     public string jpkakb
        {
            get
            {
                return appearanceName;
            }

            set
            {
                appearanceName = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        public cntife jpkajy
        {
            get
            {
                return kind;
            }

            set
            {
                kind = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        /// <summary>
        /// Assigning the parent pushes no update; the field classes assign it while wiring widgets
        /// up.
        /// </summary>
        public cntiep jpkajz
        {
            get
            {
                return parent;
            }

            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// Protected setter. The copy constructor assigns the list object the source returns rather
        /// than building a new one.
        /// </summary>
        public List<string> jpkajw
        {
            get
            {
                return optionNames;
            }

            protected set
            {
                optionNames = value;
            }
        }

        /// <summary>
        /// Unlike the handler setters on the field classes, this one has no children to cascade to,
        /// and it pushes nothing.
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
            }
        }

        public double wsxnaz
        {
            get
            {
                return rect3;
            }

            set
            {
                rect3 = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }     public uint ObjNum
        {
            get
            {
                // Falls back to the parent's object number when the stored number is below a
                // threshold and a parent is set; otherwise the stored number is returned.
                if (objectNumber < (uint)cntiik.hvdwhi(0) && jpkajz != null)
                {
                    return jpkajz.ObjNum;
                }

                return objectNumber;
            }

            set
            {
                objectNumber = value;
            }
        }

        public string jpkaka
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        public uint PageIndex
        {
            get
            {
                return pageIndex;
            }

            set
            {
                pageIndex = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        /// <summary>
        /// Setting the id pushes nothing, even though the other setters check it before pushing.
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
            }
        }

        public double wsxnaw
        {
            get
            {
                return rect0;
            }

            set
            {
                rect0 = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        public double wsxnax
        {
            get
            {
                return rect1;
            }

            set
            {
                rect1 = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }

        public double wsxnay
        {
            get
            {
                return rect2;
            }

            set
            {
                rect2 = value;
                if (DocumentId != null && jpkajz != null && xegrlb != null)
                {
                    xegrlb.UpdateFormFieldAnnotation(DocumentId, jpkajz, this);
                }
            }
        }     private cntife kind = (cntife)cntiik.hvdwhi(3);

        /// <summary>
        /// Initialized at declaration, so a widget made with the default constructor has an empty
        /// option list rather than null.
        /// </summary>
        private List<string> optionNames = new List<string>();

        /// <summary>
        /// Leaves the id, parent and handler unset, so the object initializers in the field
        /// constructors can set page and rectangle without pushing.
        /// </summary>
        public cntieo()
        {
        }

        internal cntieo(cntier source)
        {
            // kind and caption are written through setters before DocumentId is copied, so neither
            // call pushes.
            jpkajy = source.jpkajy;
            jpkajx = source.jpkajx;
            jpkajw = source.jpkajw;
            xegrlb = source.xegrlb;
            jpkajz = source.jpkajz;
            ObjNum = source.ObjNum;
            // The handler and parent are already set at this point, but DocumentId is not, so the
            // state write still pushes nothing.
            jpkaka = source.jpkaka;
            DocumentId = source.DocumentId;
            // Page and rectangle values go straight into fields. A caller that wants another
            // parent overwrites jpkajz afterwards, as CopyWidget in the field classes does.
            pageIndex = source.PageIndex;
            rect0 = source.wsxnaw;
            rect1 = source.wsxnax;
            rect2 = source.wsxnay;
            rect3 = source.wsxnaz;
            appearanceName = source.jpkakb;
        }
    }
}

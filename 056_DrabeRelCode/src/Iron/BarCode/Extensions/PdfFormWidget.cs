/*
 * Holds one widget of a form field: its page, rectangle, state, caption, type and annotation name.
 * Each of those setters stores the value and then calls UpdateFormFieldAnnotation with the parent
 * field (ihwqok) and itself, but only when DocumentId, ihwqok and xckldg are all non-null. The
 * parent field assigns xckldg and DocumentId when its own values change, and sets ihwqok after
 * creating the widget. ObjNum falls back to the parent's number while the widget has none of its
 * own.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a widget of a field on a PDF Form
    /// </summary>
    internal class PdfFormWidget : aieute, aieutd, aieurz, IronSoftware.IDocumentObject
    {
        UInt32 _objNum;

        public String ihwqoi
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;

                // All three references must be present; a widget without a parent or document only
                // keeps the value locally.
                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        public String ihwqom
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        /// <summary>
        /// Specifies the type of the widget (if any)
        /// </summary>
        public aieutr ihwqoj
        {
            get
            {
                return _widgetType;
            }
            set
            {
                _widgetType = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        /// <summary>
        /// A reference to the PdfFormField that this annotation is a child of
        /// </summary>
        public aieutc ihwqok { get; set; }

        /// <summary>
        /// Read by a choice field to build its option list; there is no notifying setter for it
        /// here.
        /// </summary>
        public List<String> ihwqoh { get; protected set; } = new List<String>();

        /// <summary>
        /// Plain auto-property, normally set by the parent field's document setter; changing it
        /// sends no update.
        /// </summary>
        public aieutx xckldg { get; set; }

        public Double xcepwf
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        public UInt32 ObjNum
        {
            get
            {
                // A zero number means the widget has none of its own. For example, with _objNum 0
                // and a parent whose ObjNum is 12, this returns 12; after ObjNum is set to 5 it
                // returns 5.
                if (!(_objNum > 0) && ihwqok != null)
                {
                    return ihwqok.ObjNum;
                }

                return _objNum;
            }
            set
            {
                _objNum = value;
            }
        }

        public String ihwqol
        {
            get
            {
                return _annotationName;
            }
            set
            {
                _annotationName = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        public UInt32 PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no update call; the parent's DocumentId setter keeps it in
        /// step.
        /// </summary>
        public IronSoftware.IDocumentId DocumentId { get; set; }

        public Double xcepwc
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        public Double xcepwd
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        public Double xcepwe
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;

                if (DocumentId != null && ihwqok != null && xckldg != null)
                {
                    xckldg.UpdateFormFieldAnnotation(DocumentId, ihwqok, this);
                }
            }
        }

        /// <summary>
        /// Leaves every value at its default and the widget detached, so setting properties in an
        /// object initializer sends no updates.
        /// </summary>
        public PdfFormWidget()
        {
        }

        /// <summary>
        /// Creates a new instance of the PdfFormWidget class by simply copying another PdfFormWidget instance
        /// </summary>
        /// <param name="other">Another instance of the PdfFormWidget class</param>
        internal PdfFormWidget(aieute other)
        {
            // Backing fields are written directly, so copying never calls
            // UpdateFormFieldAnnotation, even when the copy is already attached.
            _widgetType      = other.ihwqoj;
            _state           = other.ihwqoi;
            this.ihwqoh      = other.ihwqoh;
            xckldg           = ((aieurz)other).xckldg;
            // Starts with the source's parent; a parent field that copies widgets replaces this
            // right after construction.
            this.ihwqok      = other.ihwqok;
            ((IronSoftware.IDocumentObject)this).ObjNum = other.ObjNum;
            _annotationName  = other.ihwqol;
            this.DocumentId  = other.DocumentId;
            _pageIndex       = other.PageIndex;
            _x               = ((aieutd)other).xcepwc;
            _y               = ((aieutd)other).xcepwd;
            _width           = ((aieutd)other).xcepwe;
            _height = ((aieutd)other).xcepwf;
            _caption = other.ihwqom;
        }
        private aieutr _widgetType = aieutr.euveig;
        private String _annotationName = null;
        private UInt32 _pageIndex = 0;
        private Double _x = 0;
        private Double _y = 0;
        private Double _width = 0;
        private String _state = null;
        /// <summary>
        /// No initializer, so it starts at 0 like the other sizes.
        /// </summary>
        private Double _height;
        private String _caption = null;
    }
}

using System;
using System.Drawing;
using System.Linq;
using IronSoftware;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Serializable version of an ITextObject
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    class SerializedPdfTextObject : ITextObject, ISerializedPdfObject, IronSoftware.IDocumentObject, IronSoftware.ITextElement, IronSoftware.IColoredObject, IronSoftware.ITransformableObject, IronSoftware.IBoundedObject, IronSoftware.IJsonSerializable
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        [JsonConstructor]
        internal SerializedPdfTextObject() { }

        /// <summary>
        /// SerializedPdfTextObject Copy Constructor
        /// </summary>
        /// <param name="text"></param>
        internal SerializedPdfTextObject(ITextObject text)
        {
            // Assigns backing fields rather than properties, so copying never calls
            // Document.UpdateTextObject.
            DocumentId = text.DocumentId;
            PageIndex = text.PageIndex;
            ObjNum = text.ObjNum;
            Document = text.Document;
            BoundingBox = text.BoundingBox;
            _fillColor = text.FillColor;
            _strokeColor = text.StrokeColor;
            _contents = text.Contents;
            _scale = text.Scale;
            _translate = text.Translate;
            Matrix = text.Matrix;
            // The font is deep-copied into a snapshot. This throws if text.Font is not an
            // IPdfFont, and text.Font being null also fails inside the font copy constructor.
            _font = new SerializedPdfFont((IPdfFont)text.Font);
            _fontSize = text.FontSize;
            _renderMode = text.RenderMode;
        }

        /// <summary>
        /// Get a Json string from this object.
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            // Uses the same settings as SerializedPdfFont.ToJson, so the nested font is written
            // with type names too.
            var serializerSettings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects, Formatting = Formatting.None };
            return JsonConvert.SerializeObject(this, serializerSettings);
        }

        #region Serializable Properties

        /// <summary>
        /// The document this object belongs to.
        /// </summary>
        public PdfDocumentClient Document { get; set; }

        /// <summary>
        /// The object number for this object.
        /// </summary>
        public uint ObjNum { get; set; }

        /// <summary>
        /// The 0-based index of the page on which this object appears.
        /// </summary>
        [JsonProperty]
        public uint PageIndex { get; set; }

        /// <summary>
        /// The unique identifier for the PDF document in which this object appears.
        /// </summary>
        public IronSoftware.DocumentIdentifier DocumentId { get; set; }

        System.Drawing.RectangleF _boundingBox = System.Drawing.RectangleF.Empty;

        [JsonProperty]
        public RectangleF BoundingBox
        {
            get => _boundingBox;
            set => _boundingBox = value;
        }

        /// <summary>
        /// Text render matrix representation in the PDF 
        /// </summary>
        [JsonProperty]
        public IronSoftware.PdfMatrix Matrix { get; private set; }

        /// <summary>
        /// The text contents of the text object.
        /// </summary>
        [JsonProperty]
        public string Contents
        {
            get => _contents;
            set
            {
                _contents = value;
                // A change is pushed to the document only when both the document and its
                // identifier are set. A snapshot that was just deserialized has neither, because
                // they are not serialized, so changes stay local.
                if(DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        /// <summary>
        /// Defaults to empty rather than null, so an object built by the default constructor has
        /// empty contents.
        /// </summary>
        protected string _contents = "";

        ///<summary>
        /// Object's currently assigned fill color.
        /// </summary>
        [JsonProperty]
        public Color FillColor
        {
            get => _fillColor;
            set
            {
                _fillColor = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        protected Color _fillColor = Color.Black;

        ///<summary>
        /// Object's currently assigned stroke color.
        /// </summary>
        [JsonProperty]
        public Color StrokeColor
        {
            get => _strokeColor;
            set
            {
                _strokeColor = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        protected Color _strokeColor = Color.Black;

        /// <summary>
        /// Font associated with this text object (if any).
        /// </summary>
        public IronSoftware.IFontObject Font
        {
            get { return _font; }
        }
        private SerializedPdfFont _font;

        /// <summary>
        /// Serializable font associated with this text object (if any)
        /// </summary>
        [JsonProperty]
        public SerializedPdfFont SerializableFont
        {
            // Reads through Font, which is always either null or a SerializedPdfFont, so the cast
            // cannot fail.
            get => (SerializedPdfFont)Font;
            set => _font = value; 
        }

        /// <summary>
        /// Font size.
        /// </summary>
        [JsonProperty]
        public float FontSize
        {
            // The same notification rule as Contents applies. During deserialization each setter
            // runs, but no update is sent, because Document is still null then.
            set
            {
                _fontSize = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
            get => _fontSize;
        }
        private float _fontSize = 12f;

        /// <summary>
        /// The current text rendering mode of the PDF render pipeline
        /// </summary>
        [JsonProperty]
        public IronSoftware.TextRenderMode RenderMode
        {
            get => _renderMode;
            set
            {
                _renderMode = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        private IronSoftware.TextRenderMode _renderMode;

        /// <summary>
        /// Text scaling factor (multipliers for width and height to be applied)
        /// </summary>
        public PointF Scale
        {
            // Scale and Translate have no JsonProperty, so they are lost on a JSON round trip.
            // After that they fall back to the field defaults of (5, 5) and (0, 0).
            get => _scale;
            set
            {
                _scale = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        protected PointF _scale = new PointF(5, 5);

        /// <summary>
        /// Text translation (how much the text needs to be moved in x and y directions)
        /// </summary>
        public PointF Translate
        {
            get => _translate;
            set
            {
                _translate = value;
                if (DocumentId != null && Document != null)
                    Document.UpdateTextObject(DocumentId, this);
            }
        }
        protected PointF _translate = new PointF(0, 0);

        #endregion Serializable Properties
    }
}

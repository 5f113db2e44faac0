using System;
using System.Drawing;
using System.Linq;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A Text Object in a Pdf Document.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    class TextObject : IPdfTextObject, IClientBoundObject, IPdfDocumentObject, IDocumentTextObject, IBoundedPdfDocumentObject, IBounded, ITransformable, IColored, IJsonSerializable
    {
        #region Fields

        /// <summary>
        /// The document this object belongs to
        /// </summary>
        private PdfClient client;

        /// <summary>
        /// The object number of this object
        /// </summary>
        private uint objNum;

        /// <summary>
        /// The page index of the page this object belongs to
        /// </summary>
        private uint pageIndex;

        /// <summary>
        /// The DocumentId of the document this object belongs to
        /// </summary>
        private IDocumentId documentId;

        private RectangleF boundingBox = RectangleF.Empty;
        private int contentStart;

        private MatrixStruct matrix = new MatrixStruct
        {
            A = ConstantTable.GetDouble(0),
            B = ConstantTable.GetDouble(8),
            C = ConstantTable.GetDouble(8),
            D = ConstantTable.GetDouble(0),
            E = ConstantTable.GetDouble(8),
            F = ConstantTable.GetDouble(8)
        };

        /// <summary>
        /// The text contents of this object.
        /// </summary>
        protected string contents = "";

        /// <summary>
        /// the color of the text
        /// </summary>
        protected Color fillColor = Color.Black;

        /// <summary>
        /// the color of the border around each text character
        /// </summary>
        protected Color strokeColor = Color.Black;

        /// <summary>
        /// The font of this text object
        /// </summary>
        private FontObject fontObject;

        /// <summary>
        /// The fonts size
        /// </summary>
        private float fontSize = ConstantTable.GetSingle(18);

        private bool isBold;
        private bool isItalic;
        private TextRenderModes renderMode;

        /// <summary>
        /// The scaling of this text object
        /// </summary>
        protected PointF scale = new PointF((ConstantTable.GetSingle(7)), ConstantTable.GetSingle(7));

        /// <summary>
        /// Translation of this object
        /// </summary>
        protected PointF translate = new PointF((ConstantTable.GetSingle(0)), ConstantTable.GetSingle(0));

        protected double rotation;

        private double? x;
        private double? y;

        /// <summary>
        /// The relative z-order of this object
        /// </summary>
        private RelativeZOrder zOrder = (RelativeZOrder)ConstantTable.GetInt32(2);

        /// <summary>
        /// The ZPosition of this object
        /// </summary>
        private long zPosition;

        /// <summary>
        /// The index of the OC in the OCG list
        /// </summary>
        private int ocgIndex = -1;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObject"/> class.
        /// This class can be used to create new text elements.
        /// </summary>
        [JsonConstructor]
        internal TextObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObject"/> class.
        /// This class can be used to create new text elements.
        /// </summary>
        /// <param name="content">the text contents of this text object</param>
        /// <param name="x">X position</param>
        /// <param name="y">Y position</param>
        /// <param name="font">The font to display the text with</param>
        /// <param name="fontSize">The size of the font</param>
        internal TextObject(string content, double x, double y, PdfFont font, float fontSize)
        {
            // These run before a font or document is attached, so the setters push nothing to any
            // document here.
            Contents = content;
            FontSize = fontSize;
            // The font is wrapped in a new FontObject rather than kept as the caller's instance.
            fontObject = new FontObject((IDocumentFontObject)font);
            X = x;
            Y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObject"/> class from the specified object.
        /// </summary>
        /// <param name="obj">the text object to draw</param>
        internal TextObject(IPdfTextObject obj)
        {
            // Document, object number, page and client are set first so the object is attached to
            // the same native element as the source.
            DocumentId = obj.DocumentId;
            ObjNum = obj.ObjNum;
            PageIndex = obj.PageIndex;
            Client = ((IClientBoundObject)obj).Client;
            BoundingBox = obj.BoundingBox;
            // The backing fields are assigned directly, not through the setters, so copying does
            // not send one update per property back to the document.
            fillColor = obj.FillColor;
            strokeColor = obj.StrokeColor;
            contents = obj.Contents;
            ContentStart = obj.ContentStart;
            scale = obj.Scale;
            translate = obj.Translate;
            rotation = obj.Rotation;
            Matrix = obj.Matrix;
            // The source font is read through its native interface; this cast fails if the source
            // holds another kind of font.
            fontObject = new FontObject((INativeFont)obj.Font);
            fontSize = obj.FontSize;
            isBold = obj.IsBold;
            isItalic = obj.IsItalic;
            renderMode = obj.RenderMode;
            // The layer index is copied too, so GetLayer on the copy finds the same group as the
            // source.
            OptionalContentIndex = obj.OptionalContentIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObject"/> class from the specified document text object.
        /// </summary>
        /// <param name="obj">the text object to copy</param>
        internal TextObject(IDocumentTextObject obj)
        {
            // No Client is copied here, so the setters stay local until a Client is assigned.
            DocumentId = ((IPdfDocumentObject)obj).DocumentId;
            ObjNum = ((IPdfDocumentObject)obj).ObjNum;
            PageIndex = ((IPdfDocumentObject)obj).PageIndex;
            BoundingBox = ((IBounded)obj).BoundingBox;
            fillColor = ((IColored)obj).FillColor;
            strokeColor = ((IColored)obj).StrokeColor;
            contents = obj.Contents;
            ContentStart = obj.ContentStart;
            scale = ((ITransformable)obj).Scale;
            translate = ((ITransformable)obj).Translate;
            rotation = ((ITransformable)obj).Rotation;
            Matrix = ((ITransformable)obj).Matrix;
            fontObject = new FontObject(obj.Font);
            fontSize = obj.FontSize;
            isBold = obj.IsBold;
            isItalic = obj.IsItalic;
            renderMode = obj.RenderMode;
        }

        #region Properties

        /// <inheritdoc cref="IPdfDocumentObject"/> 
        public PdfClient Client
        {
            get => client;
            set => client = value;
        }

        /// <inheritdoc cref="IPdfDocumentObject"/> 
        public uint ObjNum
        {
            get => objNum;
            set => objNum = value;
        }

        /// <inheritdoc cref="IPdfDocumentObject"/> 
        [JsonProperty]
        public uint PageIndex
        {
            get => pageIndex;
            set => pageIndex = value;
        }

        /// <inheritdoc cref="IPdfDocumentObject"/> 
        public IDocumentId DocumentId
        {
            get => documentId;
            set => documentId = value;
        }

        /// <inheritdoc cref="IBounded.BoundingBox"/>
        [JsonProperty]
        public RectangleF BoundingBox
        {
            get => boundingBox;
            set => boundingBox = value;
        }

        /// <summary>
        /// The transformation matrix of this object
        /// </summary>
        [JsonProperty]
        public MatrixStruct Matrix
        {
            get => matrix;
            internal set => matrix = value;
        }

        /// <summary>
        /// The underlying PDF character in the document
        /// </summary>
        [JsonProperty]
        public int ContentStart
        {
            get => contentStart;
            set => contentStart = value;
        }

        [JsonProperty]
        public string Contents
        {
            get => contents;
            set
            {
                contents = value;
                // Edits reach the document only while the object is attached, meaning both
                // DocumentId and client are set; a detached object only keeps the new value
                // locally.
                if (DocumentId is not null && client is not null)
                {
                    // The whole object is sent, so every current field value is written back, not
                    // only the one that changed.
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        [JsonProperty]
        public Color FillColor
        {
            get => fillColor;
            set
            {
                fillColor = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        [JsonProperty]
        public Color StrokeColor
        {
            get => strokeColor;
            set
            {
                strokeColor = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Font has no setter; it changes only through SerializableFont or a constructor.
        /// </summary>
        public IDocumentFontObject Font => fontObject;

        /// <summary>
        /// Serialization is opt-in, so the font is written through this concrete-typed property
        /// rather than through the interface-typed Font.
        /// </summary>
        [JsonProperty]
        public FontObject SerializableFont
        {
            // The cast holds because fontObject is always a FontObject; null passes through
            // unchanged.
            get => (FontObject)Font;
            set => fontObject = value;
        }

        [JsonProperty]
        public float FontSize
        {
            get => fontSize;
            set
            {
                fontSize = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        public bool IsBold
        {
            get => isBold;
            set
            {
                isBold = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        public bool IsItalic
        {
            get => isItalic;
            set
            {
                isItalic = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        [JsonProperty]
        public TextRenderModes RenderMode
        {
            get => renderMode;
            set
            {
                renderMode = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        public PointF Scale
        {
            get=>scale;
            set
            {
                scale = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        public PointF Translate
        {
            get => translate;
            set
            {
                translate = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        public double Rotation
        {
            get => rotation;
            set
            {
                rotation = value;
                if (DocumentId is not null && client is not null)
                {
                    client.UpdateTextObject(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Unlike the text and style properties, position, z-order and client changes are never
        /// pushed to the document.
        /// </summary>
        public double? X
        {
            get => x;
            set => x = value;
        }

        public double? Y
        {
            get => y;
            set => y = value;
        }

        public RelativeZOrder ZOrder
        {
            get => zOrder;
            set => zOrder = value;
        }

        public long ZPosition
        {
            get => zPosition;
            set => zPosition = value;
        }

        [JsonProperty]
        public int OptionalContentIndex
        {
            get => ocgIndex;
            internal set => ocgIndex = value;
        }

        #endregion

        /// <summary>
        /// Convenience method to access the default optional content group
        /// </summary>
        /// <returns>the layer or null if there is no layer</returns>
        public OptionalContentGroup GetLayer()
        {
            // An index below the threshold means no layer is assigned, and a detached object has
            // no group list to search.
            if (OptionalContentIndex < ConstantTable.GetInt32(1) || client is null || DocumentId is null)
            {
                return null;
            }

            OptionalContentGroupCollection ocgs = client.GetOcgs(DocumentId);
            if (ocgs is null)
            {
                return null;
            }

            // Groups are matched by their Index value, not by their position in the collection.
            foreach (OptionalContentGroup ocg in ocgs)
            {
                if (ocg.Index == OptionalContentIndex)
                {
                    return ocg;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all the characters that comprise this text object.
        /// </summary>
        /// <returns>the characters, or null if the object is not attached to a document</returns>
        public IDocumentCharCollection GetCharacters()
        {
            if (DocumentId is not null && client is not null)
            {
                // The characters are read from the document each time this is called, not cached.
                return client.GetCharacters(DocumentId, (IDocumentTextObject)this);
            }

            return null;
        }

        /// <summary>
        /// Converts the current instance to a JSON string.
        /// </summary>
        /// <returns>A JSON string representation of the object.</returns>
        public string ToJson()
        {
            // Auto adds a type name only where a value's runtime type differs from its declared
            // type, so interface-typed values can be read back.
            var update = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };

            // Only members marked JsonProperty are written; Client, DocumentId and ObjNum are left
            // out, so an object read back from JSON is detached until they are set again.
            var serializeObject = JsonConvert.SerializeObject(this, update);

            return serializeObject;
        }
    }
}

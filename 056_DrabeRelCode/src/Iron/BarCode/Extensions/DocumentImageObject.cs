/*
 * Holds one image placed in a document, with its bounding box, page index and
 * scale/translate/matrix transform. Assigning Image, Scale or Translate pushes the object back
 * into its owning document through UpdateImageObject, but only once both DocumentId and Document
 * are set. Two copy constructors build an instance from another bounded image or document image
 * object. ToJson serializes the object with an ImageConverter for the image.
 */
using System.Drawing;
using IronSoftware;
using Iron.BarCode.Extensions;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A document element consisting of an image and bounding rectangle
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class DocumentImageObject : IBoundedImage, IHasDocument, IDocumentObject, IDocumentImageObject, IBoundedDocumentObject, IBounded, ITransformable, IJsonSerializable
    {
        private RectangleF _boundingBox;
        protected IAnyImage _image;

        /// <summary>
        /// The document that holds this object.
        /// </summary>
        public ImageDocument Document { get; set; }

        //Critical Info

        /// <summary>
        /// The image of this object.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(ImageConverter))]
        public IAnyImage? Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                // Reset on every assignment and set true only after the document accepts the
                // update, so it reports whether the latest image has reached the document.
                IsImageSet = false;

                // Both are needed: a detached object, for example one built by the second copy
                // constructor, just keeps the value locally.
                if (DocumentId != null && Document != null)
                {
                    Document.UpdateImageObject(DocumentId, this);
                    IsImageSet = true;
                }
            }
        }

        public bool IsImageSet { get; private set; } = false;

        public uint ObjNum { get; set; }

        [JsonProperty]
        public uint PageIndex { get; set; }

        public IDocumentId DocumentId { get; set; }

        //Convenience Properties
        /// <summary>
        /// The bounding rectangle.
        /// </summary>
        [JsonProperty]
        public RectangleF BoundingBox
        {
            get => _boundingBox;
            set => _boundingBox = value;
        }

        /// <summary>
        /// The private setter means Matrix is only assigned by the copy constructors or by JSON
        /// deserialization.
        /// </summary>
        [JsonProperty()]
        public MatrixStruct Matrix { get; private set; }

        public PointF Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                if (DocumentId != null && Document != null)
                {
                    Document.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public PointF Translate
        {
            get => _translate;
            set
            {
                _translate = value;
                if (DocumentId != null && Document != null)
                {
                    Document.UpdateImageObject(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Defaults give an identity transform: scale (1,1) and no translation.
        /// </summary>
        protected PointF _scale = new PointF(1.0f, 1.0f);
        protected PointF _translate = new PointF(0.0f, 0.0f);

        [JsonConstructor]
        internal DocumentImageObject()
        {
        }

        /// <summary>
        /// Writes the backing fields directly rather than using the setters, so copying never calls
        /// UpdateImageObject.
        /// </summary>
        internal DocumentImageObject(IBoundedImage source): this()
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            Document = ((IHasDocument)source).Document;
            PageIndex = source.PageIndex;
            _scale = source.Scale;
            _translate = source.Translate;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            _image = source.Image;
            IsImageSet = source.IsImageSet;
        }

        /// <summary>
        /// Document is not copied here and IsImageSet stays false, so later setters only store
        /// values until Document is assigned.
        /// </summary>
        internal DocumentImageObject(IDocumentImageObject source): this()
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            PageIndex = source.PageIndex;
            _scale = source.Scale;
            _translate = source.Translate;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            _image = source.Image;
        }

        /// <summary>
        /// With opt-in serialization, only Image, PageIndex, BoundingBox and Matrix are written;
        /// Scale, Translate, ObjNum and DocumentId are left out.
        /// </summary>
        public string ToJson()
        {
            var options = new JsonSerializerSettings();
            options.Converters.Add(new ImageConverter());
            var js = JsonConvert.SerializeObject(this, options);

            return js;
        }
    }
}

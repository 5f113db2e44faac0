/*
 * Wraps one image placed on a PDF page, holding its pixels, page index, object number, bounds,
 * matrix, scale, offset, rotation and stacking order. The setters for Image, Scale, Translate and
 * Rotation push the whole object back to the document client through UpdateImageObject, but only
 * once both DocumentId and the client (yvenux) are set. Instances are built by copying another
 * image object, or by JSON deserialization through the empty constructor. Only the members marked
 * JsonProperty are serialized: Image, PageIndex, BoundingBox and Matrix.
 */
using System;
using System.Drawing;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal partial class orrbep : orrbes, orrbfc, IDocumentImageObject, IPdfDocumentObject, IBoundedPdfDocumentObject, IDocumentObject, IBounded, ITransformable, ICloneable, IJsonSerializable
    {
        private const float Epsilon = 1E-06f;
        private orrbhd documentClient;
        protected IAnyImage wrpixq;
        private bool imageChanged;
        private uint objNum;
        private uint pageIndex;
        private IDocumentId documentId;
        private RectangleF boundingBox;
        private MatrixStruct matrix;
        protected double wrpixz;
        public orrbhd yvenux
        {
            get
            {
                return documentClient;
            }
            set
            {
                documentClient = value;
            }
        }
        [JsonProperty(ItemConverterType = typeof(orrbih))]
        public IAnyImage Image
        {
            get
            {
                return wrpixq;
            }
            set
            {
                wrpixq = value;
                // The change flag is set from one looked-up constant before the client is told,
                // then set from another once the client has taken the update. A detached object
                // keeps the first value.
                vqsrwt = (orrbkn.jcomog(2) != 0);
                if (DocumentId != null && yvenux != null)
                {
                    // Needs both the owning document and a client. Without either, the new image
                    // stays local and nothing reaches the native document.
                    yvenux.UpdateImageObject(DocumentId, this);
                    vqsrwt = (orrbkn.jcomog(1) != 0);
                }
            }
        }

        public bool vqsrwt
        {
            get
            {
                return imageChanged;
            }
            private set
            {
                imageChanged = value;
            }
        }

        public uint ObjNum
        {
            get
            {
                return objNum;
            }
            set
            {
                objNum = value;
            }
        }

        [JsonProperty]
        public uint PageIndex
        {
            get
            {
                return pageIndex;
            }
            set
            {
                pageIndex = value;
            }
        }

        public IDocumentId DocumentId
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

        [JsonProperty]
        public RectangleF BoundingBox
        {
            get
            {
                return boundingBox;
            }
            set
            {
                boundingBox = value;
            }
        }

        [JsonProperty]
        public MatrixStruct Matrix
        {
            get
            {
                return matrix;
            }
            // Only code inside this class can set the matrix, and here only the copy constructors
            // do so. Scale, Translate and Rotation never recompute it.
            private set
            {
                matrix = value;
            }
        }

        public PointF Scale
        {
            get
            {
                return wrpixx;
            }
            set
            {
                // A component whose absolute value is below the jcomoi(16) threshold is replaced
                // by the jcomoi(7) value. Any other component, negative ones included, is kept as
                // given.
                float x = (Math.Abs(value.X) < orrbkn.jcomoi(16)) ? orrbkn.jcomoi(7) : value.X;
                float y = (Math.Abs(value.Y) < orrbkn.jcomoi(16)) ? orrbkn.jcomoi(7) : value.Y;
                wrpixx = new PointF(x, y);
                // Unlike Image, this setter leaves the change flag as it is and only forwards the
                // object. Translate and Rotation below behave the same way.
                if (DocumentId != null && yvenux != null)
                {
                    yvenux.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public PointF Translate
        {
            get
            {
                return wrpixy;
            }
            set
            {
                wrpixy = value;
                if (DocumentId != null && yvenux != null)
                {
                    yvenux.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public double Rotation
        {
            get
            {
                return wrpixz;
            }
            set
            {
                wrpixz = value;
                if (DocumentId != null && yvenux != null)
                {
                    yvenux.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public RelativeZOrder ZOrder
        {
            get
            {
                return zOrder;
            }
            set
            {
                zOrder = value;
            }
        }

        public long ZPosition
        {
            get
            {
                return zPosition;
            }
            set
            {
                zPosition = value;
            }
        }

        protected PointF wrpixx = new PointF(orrbkn.jcomoi(7), orrbkn.jcomoi(7));

        protected PointF wrpixy = new PointF(orrbkn.jcomoi(0), orrbkn.jcomoi(0));

        private RelativeZOrder zOrder;

        private long zPosition;

        internal PointF wrpiyc = new PointF(orrbkn.jcomoi(7), orrbkn.jcomoi(7));

        internal PointF wrpiyd = new PointF(orrbkn.jcomoi(0), orrbkn.jcomoi(0));

        internal double wrpiye;

        [JsonConstructor]
        internal orrbep()
        {
        }

        /// <summary>
        /// Copies every tracked value, including the client and the change flag, so the copy can
        /// push updates to the same document straight away.
        /// </summary>
        internal orrbep(orrbes source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            yvenux = source.yvenux;
            PageIndex = source.PageIndex;
            // Writes the backing fields directly rather than the Scale, Translate and Rotation
            // setters. This skips the threshold check and makes no client calls while the object
            // is only half built.
            wrpixx = source.Scale;
            wrpixy = source.Translate;
            wrpixz = source.Rotation;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            wrpixq = source.Image;
            vqsrwt = source.vqsrwt;
            ZOrder = source.ZOrder;
            ZPosition = source.ZPosition;
        }

        /// <summary>
        /// The interface gives no client or change flag, so the copy stays detached until yvenux is
        /// assigned. Until then its setters change only local state.
        /// </summary>
        internal orrbep(IDocumentImageObject source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            PageIndex = source.PageIndex;
            wrpixx = source.Scale;
            wrpixy = source.Translate;
            wrpixz = source.Rotation;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            wrpixq = source.Image;
            ZOrder = source.ZOrder;
            ZPosition = source.ZPosition;
        }

        /// <summary>
        /// The orrbih converter is passed here as well as on the Image attribute, so the image is
        /// written by the same converter either way.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings
            {
                Converters =
                {
                    new orrbih()
                }
            });
        }
    }
}

/*
 * Represents one image placed on a document page and keeps an lkfrzj engine informed when the
 * image or its placement changes. The object counts as attached when both its DocumentId and its
 * engine (yrnavi) are set. While it is attached, assigning Image, Scale, Translate or Rotation at
 * once calls the engine's UpdateImageObject with this object; while it is detached, those setters
 * only store the value. The two copy constructors load state through the backing fields, so
 * building a copy never sends an engine update. Only the image, page index, bounding box and
 * matrix are written to JSON; placement, object number, document id and engine are not.
 */
using System;
using System.Drawing;
using Newtonsoft.Json;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class lkfrxb : lkfrxe, lkfrxk, IDocumentObject, IDocumentImageObject, IBoundedDocumentObject, IBounded, ITransformable, ICloneable, IJsonSerializable
    {
        /// <summary>
        /// Null while the object is detached; every setter that pushes a change checks this
        /// together with DocumentId.
        /// </summary>
        private lkfrzj engine;

        protected IAnyImage cvsjfy;

        /// <summary>
        /// Backs setkof, which only this class can set; the lkfrxe copy constructor carries it over
        /// from its source.
        /// </summary>
        private bool modified;

        /// <summary>
        /// Not serialized; lkfrxc.Remove lowers this number on the items after one that is removed.
        /// </summary>
        private uint objNum;

        private uint pageIndex;

        private IDocumentId documentId;

        private RectangleF boundingBox;

        private MatrixStruct matrix;

        /// <summary>
        /// The default scale uses the same lookup value for both axes, and the default translation
        /// below uses another value for both axes. They apply only until a constructor or setter
        /// replaces them.
        /// </summary>
        protected PointF cvsjgf = new PointF(lkfscc.gvpatj(7), lkfscc.gvpatj(7));

        protected PointF cvsjgg = new PointF(lkfscc.gvpatj(0), lkfscc.gvpatj(0));

        protected double cvsjgh;

        public lkfrzj yrnavi
        {
            get
            {
                return engine;
            }
            set
            {
                engine = value;
            }
        }

        /// <summary>
        /// Serialized through the lkfsad item converter, the same converter that ToJson registers
        /// for the whole serialization.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(lkfsad))]
        public IAnyImage Image
        {
            get
            {
                return cvsjfy;
            }
            set
            {
                cvsjfy = value;
                // The flag is first set from one lookup. If the object is attached, a second
                // lookup overwrites it after the engine call, so the value left behind depends on
                // whether that call was made.
                setkof = ((lkfscc.gvpath(0) != 0) ? true : false);
                if (DocumentId != null && yrnavi != null)
                {
                    // If UpdateImageObject throws, the new image is already stored and the flag
                    // keeps its first value.
                    yrnavi.UpdateImageObject(DocumentId, this);
                    setkof = ((lkfscc.gvpath(1) != 0) ? true : false);
                }
            }
        }

        public bool setkof
        {
            get
            {
                return modified;
            }
            private set
            {
                modified = value;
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

        /// <summary>
        /// The private setter stops outside code from replacing the matrix. The constructors load
        /// it and, because it is a JsonProperty, so does deserialization.
        /// </summary>
        [JsonProperty]
        public MatrixStruct Matrix
        {
            get
            {
                return matrix;
            }
            private set
            {
                matrix = value;
            }
        }

        public PointF Scale
        {
            get
            {
                return cvsjgf;
            }
            set
            {
                cvsjgf = value;
                // Same attach check as in Image, but this setter leaves the modified flag
                // untouched.
                if (DocumentId != null && yrnavi != null)
                {
                   yrnavi.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public PointF Translate
        {
            get
            {
                return cvsjgg;
            }
            set
            {
                cvsjgg = value;
                if (DocumentId != null && yrnavi != null)
                {
                    yrnavi.UpdateImageObject(DocumentId, this);
                }
            }
        }

        public double Rotation
        {
            get
            {
                return cvsjgh;
            }
            set
            {
                cvsjgh = value;
                if (DocumentId != null && yrnavi != null)
                {
                    yrnavi.UpdateImageObject(DocumentId, this);
                }
            }
        }

        /// <summary>
        /// Used by Json.NET; the result has no document id or engine, so its setters stay detached
        /// until both are assigned.
        /// </summary>
        [JsonConstructor]
        internal lkfrxb()
        {
        }

        /// <summary>
        /// Copies from another lkfrxe, including its engine and modified flag, so the copy is
        /// attached whenever the source was.
        /// </summary>
        internal lkfrxb(lkfrxe source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            yrnavi = ((lkfrxk)source).yrnavi;
            PageIndex = source.PageIndex;
            // Fields are written rather than properties because DocumentId and the engine are
            // already set; going through Scale, Translate, Rotation or Image would send engine
            // updates and overwrite the flag during construction.
            cvsjgf = source.Scale;
            cvsjgg = source.Translate;
            cvsjgh = source.Rotation;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            cvsjfy = source.Image;
            setkof = source.setkof;
        }

        /// <summary>
        /// An IDocumentImageObject exposes no engine, so this copy stays detached and its modified
        /// flag keeps the bool default.
        /// </summary>
        internal lkfrxb(IDocumentImageObject source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            PageIndex = source.PageIndex;
            cvsjgf = source.Scale;
            cvsjgg = source.Translate;
            cvsjgh = source.Rotation;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            cvsjfy = source.Image;
        }

        /// <summary>
        /// Registers lkfsad for the whole serialization; MemberSerialization.OptIn limits the
        /// output to the four JsonProperty members.
        /// </summary>
        public string ToJson()
        {
            JsonSerializerSettings obj = new JsonSerializerSettings
            {
                Converters = { new lkfsad() }
            };
            JsonSerializerSettings settings = obj;
            return JsonConvert.SerializeObject(this, settings);
        }

        /// <summary>
        /// Throws on every call, so copies have to be made through the constructors.
        /// </summary>
        public object Clone()
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Models vector path objects on a PDF page and a list of them that tracks changes. PdfPath holds
 * geometry, colors, stroke style and transform values. Its fill, stroke, points and transform
 * setters push each change to an IPdfCommandDocumentationApi, but only once both DocumentId and
 * that API are set. PdfPathCollection either wraps a native array of path handles, copying each
 * one into a PdfPath, or adopts an existing collection; on removal it tells the API to drop the
 * path and renumbers ObjNum on the remaining paths. Both types serialize with Newtonsoft in opt-in
 * mode, so only members marked JsonProperty are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Abstractions.Relative;

namespace Iron.BarCode.Extensions
{
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    internal class PdfPath : IPdfObject, IPdfPath, IDocumentPathObject, IDocumentLayoutFriendly, IJsonSerializable
    {
        #region Private Fields

        /// <summary>
        /// Backing fields are protected so that derived types and the copying constructor can set
        /// state without going through the notifying setters.
        /// </summary>
        protected IReadOnlyCollection<IPdfPathSegment> _points = new List<PdfPathSegment>();
        protected System.Drawing.Color _fillColor;
        protected IronSoftware.Abstractions.PathFillModes _fillMode;
        protected bool _isStroked;
        protected System.Drawing.Color _strokeColor;
        protected System.Drawing.PointF _scale;
        protected System.Drawing.PointF _translate;
        protected double _rotation;

        #endregion

        #region Constructors

        /// <summary>
        /// The properties are assigned here, but DocumentId is still null, so none of the setters
        /// calls UpdatePathObject. The identity scale (1,1) and zero translate leave geometry
        /// unchanged until they are set.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        internal PdfPath()
        {
            FillColor = System.Drawing.Color.Black;
            FillMode = IronSoftware.Abstractions.PathFillModes.Unknown;
            StrokeColor = System.Drawing.Color.Black;
            Scale = new(1f, 1f);
            Translate = new(0f, 0f);
        }

        /// <summary>
        /// Copies a live object that is already tied to a document. The backing fields are written
        /// directly because DocumentId and DocumentationApi are set first, so using the setters
        /// would send one UpdatePathObject call per property during the copy.
        /// </summary>
        internal PdfPath(IPdfObject obj)
        {
            DocumentId = obj.DocumentId;
            ObjNum = obj.ObjNum;
            // This cast throws InvalidCastException if obj does not also implement IPdfPath.
            DocumentationApi = ((IPdfPath)obj).DocumentationApi;
            PageIndex = obj.PageIndex;

            Matrix = obj.Matrix;
            BoundingBox = obj.BoundingBox;

            AnchorStyle = obj.AnchorStyle;
            ZOrder = obj.ZOrder;
            ZPosition = obj.ZPosition;

            _fillColor = obj.FillColor;
            _strokeColor = obj.StrokeColor;
            _points = obj.Points;

            _scale = obj.Scale;
            _translate = obj.Translate;
            _rotation = obj.Rotation;

            _fillMode = obj.FillMode;
            _isStroked = obj.IsStroked;

            OcgId = obj.OcgId;
            StrokeWidth = obj.StrokeWidth;
            LineCap = obj.LineCap;
            LineJoin = obj.LineJoin;
            DashArray = obj.DashArray;
            DashPhase = obj.DashPhase;
        }

        /// <summary>
        /// Copies through the public setters, but DocumentationApi stays null here, so no update is
        /// sent. OcgId, StrokeWidth, LineCap, LineJoin, DashArray and DashPhase are not copied and
        /// keep their defaults: -1, 1, the enum defaults, an empty array and 0.
        /// </summary>
        internal PdfPath(IDocumentPathObject path)
        {
            DocumentId = path.DocumentId;
            ObjNum = path.ObjNum;
            PageIndex = path.PageIndex;

            Matrix = path.Matrix;
            BoundingBox = path.BoundingBox;

            AnchorStyle = path.AnchorStyle;
            ZOrder = path.ZOrder;
            ZPosition = path.ZPosition;

            FillColor = path.FillColor;
            StrokeColor = path.StrokeColor;
            Points = path.Points;

            Scale = path.Scale;
            Translate = path.Translate;
            Rotation = path.Rotation;

            FillMode = path.FillMode;
            IsStroked = path.IsStroked;
        }

        #endregion

        #region Members

        public IPdfCommandDocumentationApi DocumentationApi { get; set; }

        public uint ObjNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public LayoutAnchorOrigins AnchorOrigin { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public LayoutAnchorStyles AnchorStyle { get; set; } = LayoutAnchorStyles.Top | LayoutAnchorStyles.Left;

        [Newtonsoft.Json.JsonProperty]
        public RelativeZOrder ZOrder { get; set; }

        public long ZPosition { get; set; }

        /// <summary>
        /// -1 means no optional content group; GetOcg treats any negative value as none.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int OcgId { get; internal set; } = -1;

        [Newtonsoft.Json.JsonProperty]
        public float StrokeWidth { get; set; } = 1f;

        [Newtonsoft.Json.JsonProperty]
        public PdfLineCap LineCap { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public PdfLineJoin LineJoin { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public IReadOnlyList<float> DashArray { get; set; } = Array.Empty<float>();

        [Newtonsoft.Json.JsonProperty]
        public float DashPhase { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public uint PageIndex { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public IReadOnlyCollection<IPdfPathSegment> Points
        {
            get { return _points; }
            // Stores the new segments and then, only for a path bound to a document with an API
            // attached, sends the whole object back through UpdatePathObject. The same check
            // guards every notifying setter below.
            set
            {
                _points = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        public IDocumentId DocumentId { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.Drawing.RectangleF BoundingBox { get; set; } = System.Drawing.RectangleF.Empty;

        /// <summary>
        /// The default matrix is the identity: A and D are 1, and B, C, E and F are 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public MatrixStruct Matrix { get; private set; } = new MatrixStruct() { A = 1.0, B = 0.0, C = 0.0, D = 1.0, E = 0.0, F = 0.0 };

        /// <summary>
        /// FillColor is not itself serialized; its value travels as the integer in FillColorArgb.
        /// </summary>
        public System.Drawing.Color FillColor
        {
            get { return _fillColor; }
            set
            {
                _fillColor = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int FillColorArgb
        {
            get { return _fillColor.ToArgb(); }
            // Writes the field directly, so a value set here (for example during JSON
            // deserialization) sends no UpdatePathObject call.
            set { _fillColor = System.Drawing.Color.FromArgb(value); }
        }

        [Newtonsoft.Json.JsonProperty]
        public IronSoftware.Abstractions.PathFillModes FillMode
        {
            get { return _fillMode; }
            set
            {
                _fillMode = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public bool IsStroked
        {
            get { return _isStroked; }
            set
            {
                _isStroked = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        public System.Drawing.Color StrokeColor
        {
            get { return _strokeColor; }
            set
            {
                _strokeColor = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int StrokeColorArgb
        {
            get { return _strokeColor.ToArgb(); }
            // As with FillColorArgb, this writes the field without notifying the document API.
            set { _strokeColor = System.Drawing.Color.FromArgb(value); }
        }

        /// <summary>
        /// Scale, Translate and Rotation are only stored and reported; nothing shown here folds
        /// them into Matrix.
        /// </summary>
        public System.Drawing.PointF Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        public System.Drawing.PointF Translate
        {
            get { return _translate; }
            set
            {
                _translate = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        public double Rotation
        {
            get { return _rotation; }
            set
            {
                _rotation = value;
                if (DocumentId is not null && DocumentationApi != null)
                {
                    DocumentationApi.UpdatePathObject(DocumentId, this);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when OcgId is negative, when the object is not bound to a document and API,
        /// or when the API returns no groups. Otherwise it scans the groups in order and returns
        /// the first one whose Id equals OcgId.
        /// </summary>
        public PdfOcg GetOcg()
        {
            if (OcgId < 0 || DocumentationApi == null || DocumentId is null)
            {
                return null;
            }

            var ocgs = DocumentationApi.GetOcgs(DocumentId);
            if (ocgs == null)
            {
                return null;
            }

            foreach (PdfOcg ocg in ocgs)
            {
                if (ocg.Id == OcgId)
                {
                    return ocg;
                }
            }

            return null;
        }

        #endregion

        #region Json Serialization

        /// <summary>
        /// Generates a JSON string from the target object via serialization.
        /// </summary>
        public string ToJson()
        {
            // Uses default settings, so only the opt-in JsonProperty members are emitted.
            var ret = Newtonsoft.Json.JsonConvert.SerializeObject(this);

            return ret;
        }

        #endregion
    }

    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    internal class PdfPathCollection : System.Collections.ObjectModel.ObservableCollection<PdfPath>, IPdfPathCollection, IDocumentPathObjectCollection<PdfPath>, IJsonSerializable
    {
        #region Constructors

        /// <summary>
        /// Will implicitly call the empty constructor of the base <see cref="System.Collections.ObjectModel.ObservableCollection{T}">base</see> class.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        internal PdfPathCollection() : base() { }

        /// <summary>
        /// Builds the list from a native array of count pointer-sized handles. Each handle is
        /// wrapped in a PdfNativePath, given the API and then copied into a managed PdfPath.
        /// </summary>
        internal PdfPathCollection(
            IPdfCommandDocumentationApi documentationApi,
            IDocumentId documentId,
            IntPtr pointer,
            int count,
            bool freePointer = true
        )
        {
            _documentationApi = documentationApi;
            _documentId = documentId;

            // On an empty or null input the method returns early, so the pointer is not freed even
            // when freePointer is true.
            if (count == 0 || pointer == IntPtr.Zero)
            {
                return;
            }

            IntPtr[] safeFormObjPtrs = new IntPtr[count];

            Marshal.Copy(pointer, safeFormObjPtrs, 0, count);

            for (int i = 0; i < count; i += 1)
            {
                IPdfObject refObj = new PdfNativePath(documentId, safeFormObjPtrs[i]);
                ((IPdfPath)refObj).DocumentationApi = documentationApi;
                PdfPath obj = new(refObj);

                base.Add(obj);
            }

            // The native buffer is released only after every handle has been copied into a
            // PdfPath.
            if (freePointer)
            {
                IronSoftware.Pdfium.PdfiumInterop.FreeBytes(pointer, 0);
            }
        }

        internal PdfPathCollection(
            IPdfCommandDocumentationApi documentationApi,
            IDocumentId documentId,
            IDocumentPathObjectCollection<PdfPath> pdfPathCollection
        )
        {
            _documentationApi = documentationApi;
            _documentId = documentId;

            // Uses AddRef, so each adopted path keeps its own DocumentId instead of taking this
            // collection's.
            foreach (PdfPath path in (IEnumerable<PdfPath>)pdfPathCollection)
            {
                AddRef(path);
            }
        }

        #endregion

        #region Private Fields

        private readonly IPdfCommandDocumentationApi? _documentationApi;
        private readonly IDocumentId _documentId;

        #endregion

        #region Overrides

        /// <summary>
        /// XORs every element's hash into a seed of 36, so the result does not depend on order. An
        /// empty list gives 36, and two elements with equal hashes cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 36;

            foreach (int hash in this.Select(pr => pr.GetHashCode()))
            {
                ret ^= hash;
            }

            return ret;
        }

        #endregion

        #region Methods

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Binds the path to this collection's document before adding it. DocumentId is a plain
        /// property, so no UpdatePathObject call is made here.
        /// </summary>
        public void Add(PdfPath path)
        {
            path.DocumentId = _documentId;
            base.Add(path);
        }

        internal void AddRef(PdfPath path)
        {
            base.Add(path);
        }

        public void RemoveAt(int index)
        {
            // Goes through Remove below rather than removing by index, so the document call and
            // ObjNum renumbering still happen.
            Remove(base[index]);
        }

        public bool Remove(PdfPath path)
        {
            // Tells the open document to drop the path before anything local changes; with no
            // documentation API set, this step is skipped and only the local list and ObjNums
            // change.
            _documentationApi?.RemovePathObject(_documentId, path);

            path.DocumentId = null;

            // Update the ObjNums for all related path objects
            foreach (PdfPath path_ in this)
            {
                // Keeps ObjNum values contiguous. For example, with ObjNums 0, 1, 2 and 3,
                // removing 1 turns 2 into 1 and 3 into 2. The removed path itself is never greater
                // than itself, so its own number does not change.
                if (path_.ObjNum > path.ObjNum)
                {
                    path_.ObjNum -= 1;
                }
            }

            return base.Remove(path);
        }

        public void Clear()
        {
            // Removes one item at a time so that each path is dropped from the document and
            // unbound. The base Clear that follows then runs on a list that is already empty.
            while (Count > 0)
            {
                RemoveAt(0);
            }

            base.Clear();
        }

        public string ToJson()
        {
            // TypeNameHandling.Auto adds a type name only where an item's runtime type differs
            // from its declared type.
            Newtonsoft.Json.JsonSerializerSettings settings = new()
            {
                TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                Formatting = Newtonsoft.Json.Formatting.Indented
            };

            var ret = Newtonsoft.Json.JsonConvert.SerializeObject(this, settings);

            return ret;
        }

        #endregion

        #region Members

        public bool IsReadOnly { get { return false; } }

        /// <summary>
        /// Serialized under the name "Items". The setter appends to the current items without
        /// clearing them or setting DocumentId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Items")]
        public System.Collections.Generic.IList<PdfPath> Paths
        {
            get { return Items; }
            set { foreach (PdfPath path in value) { base.Add(path); } }
        }

        #endregion
    }

    internal struct FPDF_PATHSEGMENT
    {
        /// <summary>
        /// Creating the struct with new() sets Type to 1, while default(FPDF_PATHSEGMENT) leaves
        /// Type at 0. Every other field is zero or IntPtr.Zero in both cases.
        /// </summary>
        public FPDF_PATHSEGMENT()
        {
            C = 0.0;
            D = 0.0;
            E = 0.0;
            F = 0.0;
            Close = 0.0;
            Index = 0;
            Indices = 0;
            Pointer = IntPtr.Zero;
            X = 0.0;
            Y = 0.0;
            A = 0.0;
            B = 0.0;
            Type = 1;
        }

        internal uint Index;
        internal int Indices;
        internal IntPtr Pointer;
        internal double X;
        internal double Y;
        internal double A;
        internal double B;
        internal double C;
        internal double D;
        internal double E;
        internal double F;
        internal double Close;
        internal int Type;
    }
}

/*
 * Holds one PDF path object, with its points, colours, fill mode, stroke flag, scale and
 * translation, and writes styling changes back through the assembler. The setters of Points,
 * FillColor, FillMode, IsStroked, StrokeColor, Scale and Translate pass the whole object to
 * UpdatePathObject, but only once both DocumentId and yimwdz are set. ObjNum, PageIndex,
 * BoundingBox and Matrix change without notification. JSON uses opt-in members, with colours
 * carried as ARGB integers and Scale and Translate left out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <inheritdoc />
    [JsonObject(MemberSerialization.OptIn)]
    internal class PathObject : dobuhb, dobuhf
    {
        private dobujd _assembler;
        private uint _objNum;
        private uint _pageIndex;
        private IronSoftware.hpb _documentId;
        private RectangleF _boundingBox;
        private IronSoftware.hpy _matrix;
        protected System.Drawing.Color _fillColor;
        protected bool _isStroked;
        protected System.Drawing.Color _strokeColor;
        public dobujd yimwdz { get => _assembler; set => _assembler = value; }
        public uint ObjNum { get => _objNum; set => _objNum = value; }

        /// <inheritdoc />
        [JsonProperty]
        public uint PageIndex { get => _pageIndex; set => _pageIndex = value; }

        /// <inheritdoc />
        [JsonProperty]
        public IReadOnlyCollection<IronSoftware.hpw> Points
        {
            get => _points;
            set
            {
                _points = value;
                // With no document or assembler, as right after JSON deserialization, only the
                // field changes.
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }

        public IronSoftware.hpb DocumentId { get => _documentId; set => _documentId = value; }

        /// <inheritdoc />
        [JsonProperty]
        public RectangleF BoundingBox { get => _boundingBox; set => _boundingBox = value; }

        /// <inheritdoc />
        [JsonProperty]
        public IronSoftware.hpy Matrix { get => _matrix; private set => _matrix = value; }
        public System.Drawing.Color FillColor
        {
            get => _fillColor;
            set
            {
                _fillColor = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }

        /// <summary>
        /// Corresponds to int ARGB color format. Used for Json serializing.
        /// </summary>
        [JsonProperty]
        public int oellbk { get => _fillColor.ToArgb(); set => _fillColor = Color.FromArgb(value); }

        /// <inheritdoc />
        [JsonProperty]
        public IronSoftware.hpv FillMode
        {
            get => _fillMode;
            set
            {
                _fillMode = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }

        /// <inheritdoc />
        [JsonProperty]
        public bool IsStroked
        {
            get => _isStroked;
            set
            {
                _isStroked = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }
        public Color StrokeColor
        {
            get => _strokeColor;
            set
            {
                _strokeColor = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }

        /// <summary>
        /// Corresponds to int ARGB color format. Used for Json serializing.
        /// </summary>
        [JsonProperty]
        public int oellbl { get => _strokeColor.ToArgb(); set => _strokeColor = Color.FromArgb(value); }

        /// <inheritdoc />
        public PointF Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }

        /// <inheritdoc />
        public PointF Translate
        {
            get => _translate;
            set
            {
                _translate = value;
                if (DocumentId != null && yimwdz != null) { yimwdz.UpdatePathObject(DocumentId, this); }
            }
        }
        /// <summary>
        /// Starts empty so Points is never null on a new object. The copy constructor assigns the
        /// source's collection reference, so both objects then share it.
        /// </summary>
        protected IReadOnlyCollection<IronSoftware.hpw> _points = new List<PathPoint>();

        protected IronSoftware.hpv _fillMode = IronSoftware.hpv.Unknown;
        /// <summary>
        /// Default scale and translation come from dobuln.cqlxar lookups. Field initializers run
        /// before either constructor, and the copy constructor overwrites them.
        /// </summary>
        protected PointF _scale = new PointF(dobuln.cqlxar(5), dobuln.cqlxar(5));
        protected PointF _translate = new PointF(dobuln.cqlxar(0), dobuln.cqlxar(0));


        [JsonConstructor]

        internal PathObject()
        {

        }

        /// <summary>
        /// Copies into backing fields for every notifying property, so building the copy sends
        /// nothing to the assembler even though DocumentId and yimwdz are already set by then.
        /// </summary>
        internal PathObject(dobuhb source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            yimwdz = source.yimwdz;
            PageIndex = source.PageIndex;
            Matrix = source.Matrix;
            BoundingBox = source.BoundingBox;
            _fillColor = source.FillColor;
            _strokeColor = source.StrokeColor;
            _points = source.Points;
            _scale = source.Scale;
            _translate = source.Translate;
            _fillMode = source.FillMode;
            _isStroked = source.IsStroked;
        }

        /// <inheritdoc />
        public string ToJson()
        {
            // Uses default serializer settings, so only the JsonProperty members are written and
            // no type names are added.
            return JsonConvert.SerializeObject(this);
        }
    }
}

/*
 * Three partial classes model form fields in a PDF document and the annotations that place each
 * field on a page. The two field classes keep their state in private backing fields. Once both a
 * document id and a document handler (yvenux) are set, each setter pushes its change through that
 * handler: value changes go to SetFormFieldValue and other changes go to UpdateFormField. Each
 * orrbgg annotation points back to its owning field through idxxhf and pushes its own changes
 * through UpdateFormFieldAnnotation, which also needs that parent. A field's page index and
 * rectangle are read from and written to its first annotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware.Abstractions.Pdf;

namespace Iron.BarCode.Extensions
{
    internal partial class orrbge : orrbgk, orrbgl, orrbgh, orrbfc, IPdfDocumentObject, IDocumentObject, orrbgi
    {
        /// <summary>
        /// Handler that receives every pushed change. It is null until yvenux is set or a source
        /// field's handler is copied in, and while it is null nothing is pushed.
        /// </summary>
        private orrbhd _documentHandler;
        private IDocumentId _documentId;
        private string _defaultAppearance;
        private orrbgx _flags;
        /// <summary>
        /// Shared value that pbsfya writes into the field. Because it is static and writable, it is
        /// one value for all instances.
        /// </summary>
        public static string uokbmv = orrbkm.jcomod(5391);
        private string _originalName;
        private int _integerValue;
        private string _name;
        private string _description;
        private string _value;
        private uint _objNum;

        /// <summary>
        /// Annotations that place this field, backed by uokbmw. The geometry and PageIndex
        /// properties use only the first entry.
        /// </summary>
        public List<orrbgj> yhvjbc
        {
            get => uokbmw;
            protected set => uokbmw = value;
        }

        /// <summary>
        /// Builds a new two-entry list on every read, so edits to the returned list are lost.
        /// pbsfxz indexes into it to pick the value.
        /// </summary>
        public List<string> yhvjbd => new()
        {
            orrbkm.jcomod(7050),
            orrbkm.jcomod(5180)
        };

        /// <summary>
        /// Passes the handler to each annotation already in the list. Annotations added afterwards
        /// keep whatever handler they had.
        /// </summary>
        public orrbhd yvenux
        {
            get => _documentHandler;
            set
            {
                _documentHandler = value;
                foreach (var field in yhvjbc)
                    field.yvenux = value;
            }
        }

        /// <summary>
        /// Copies the id onto the annotations present at the time of the set, the same way yvenux
        /// does.
        /// </summary>
        public IDocumentId DocumentId
        {
            get => _documentId;
            set
            {
                _documentId = value;
                foreach (var annotation in yhvjbc)
                    annotation.DocumentId = value;
            }
        }

        public string yhvjbe
        {
            get => _defaultAppearance;
            set
            {
                _defaultAppearance = value;
                // All pushing setters use this guard. Without both a document id and a handler the
                // change stays local, which lets a field built from scratch be filled in before it
                // joins a document.
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public orrbgx yhvjbf
        {
            get => _flags;
            set
            {
                _flags = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbg => orrbkm.jcomod(5173);

        public string yhvjbh
        {
            get => _originalName;
            protected set => _originalName = value;
        }

        public int yhvjbi
        {
            get => _integerValue;
            set
            {
                _integerValue = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbl => orrbkm.jcomod(5124);

        /// <summary>
        /// Reads and writes one bit of yhvjbf. Setting ORs the bit in; clearing ANDs with a second
        /// mask constant, which has to keep every other bit set for the other flags to survive.
        /// </summary>
        public bool yhvjbj
        {
            get => yhvjbf.HasFlag((orrbgx)orrbkn.jcomog(2));
            set
            {
                if (value)
                    yhvjbf |= (orrbgx)orrbkn.jcomog(2);
                else
                    yhvjbf &= (orrbgx)orrbkn.jcomog(146);
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbk
        {
            get => _description;
            set
            {
                _description = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Maps the text value to one of two constants. After lowercasing and trimming, a blank
        /// value or one of four listed strings gives the first constant, and any other text gives
        /// the second. Writing hands the number to pbsfxz, which picks the matching entry of yhvjbd
        /// as the new value.
        /// </summary>
        public int wmqece
        {
            get
            {
                var text = yhvjbm.ToLower().Trim();
                if (string.IsNullOrWhiteSpace(text) || text == orrbkm.jcomod(5358) || text == orrbkm.jcomod(5375) || text == orrbkm.jcomod(5327) || text == orrbkm.jcomod(5334))
                    return orrbkn.jcomog(1);
                return orrbkn.jcomog(2);
            }
            set => pbsfxz(value);
        }

        /// <summary>
        /// Fixed kind constant for this class; orrbgf returns a different constant.
        /// </summary>
        public orrbgy Type => (orrbgy)orrbkn.jcomog(0);

        public string yhvjbm
        {
            get => _value;
            set
            {
                _value = value;
                // Value changes go to SetFormFieldValue, carrying the new text, instead of
                // UpdateFormField.
                if (DocumentId is not null && yvenux is not null) yvenux.SetFormFieldValue(DocumentId, this, value);
            }
        }

        public uint ObjNum { get => _objNum; set => _objNum = value; }
        /// <summary>
        /// With no annotations, the getter returns a default constant and the setter discards the
        /// value. Otherwise both act on the first annotation only, whose own setter does the
        /// pushing.
        /// </summary>
        public uint PageIndex { get => yhvjbc.Count == 0 ? (uint)orrbkn.jcomog(1) : yhvjbc.First().PageIndex; set { if (yhvjbc.Count != 0) yhvjbc.First().PageIndex = value; } }
        /// <summary>
        /// The four rectangle values, passed as x, y, width and height to the public constructor,
        /// follow the same first-annotation rule as PageIndex.
        /// </summary>
        public double yhvjay { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjay; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjay = value; } }
        public double yhvjaz { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjaz; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjaz = value; } }
        public double yhvjba { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjba; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjba = value; } }
        public double yhvjbb { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjbb; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjbb = value; } }

        /// <summary>
        /// Builds the default appearance text from a font name, size and color. It formats with the
        /// invariant culture, so numbers never get a culture-specific separator, and each RGB
        /// component is divided by the same constant. Assigning yhvjbe pushes the result through
        /// UpdateFormField.
        /// </summary>
        public void ukmpkl(string fontName, int fontSize, Color color) =>
            yhvjbe = FormattableString.Invariant($"{orrbkm.jcomod(5300)}{fontName}{orrbkm.jcomod(5255)}{fontSize}{orrbkm.jcomod(5268)}{color.R / orrbkn.jcomoi(21)}{orrbkm.jcomod(5255)}{color.G / orrbkn.jcomoi(21)}{orrbkm.jcomod(5255)}{color.B / orrbkn.jcomoi(21)}{orrbkm.jcomod(5479)}");

        /// <summary>
        /// Copy constructor. Each source annotation is wrapped in a new orrbgg, and because the
        /// object initializer runs after that constructor, the copy's parent becomes this field
        /// instead of the source field. State goes straight into backing fields, so nothing is
        /// pushed while copying.
        /// </summary>
        internal orrbge(orrbgh source)
        {
            // The backing list has to exist before yhvjbc is touched; the other constructors add
            // to it in place.
            uokbmw = new List<orrbgj>();
            yhvjbc = source.yhvjbc.Select(annotation => new orrbgg(annotation) { idxxhf = this }).Cast<orrbgj>().ToList();
            // The handler is set on the field only. Each copied annotation keeps the handler its
            // source annotation had.
            _documentHandler = source.yvenux;
            _defaultAppearance = source.yhvjbe;
            _flags = source.yhvjbf;
            _name = source.Name;
            ObjNum = source.ObjNum;
            _documentId = source.DocumentId;
            yhvjbh = source.yhvjbh;
            // The value is stored directly, so building the copy does not call SetFormFieldValue.
            _value = source.yhvjbm;
        }

        /// <summary>
        /// Builds a field from data read out of a document. The name also becomes yhvjbh, and each
        /// supplied annotation is reparented to this field and given the id. The handler stays null
        /// until yvenux is assigned, so nothing is pushed before then.
        /// </summary>
        internal orrbge(IDocumentId documentId, uint objNum, string name, string value, IEnumerable<orrbgj> annotations)
        {
            uokbmw = new List<orrbgj>();
            _documentId = documentId;
            ObjNum = objNum;
            _name = name;
            yhvjbh = name;
            _value = value;
            yhvjbc.AddRange(annotations);
            yhvjbc.ForEach(annotation =>
            {
                annotation.idxxhf = this;
                annotation.DocumentId = documentId;
            });
        }

        /// <summary>
        /// Builds a new field with one annotation at the given page and rectangle. No id or handler
        /// is set, so nothing is pushed until both are assigned.
        /// </summary>
        public orrbge(string name, string value, uint pageIndex, double x, double y, double width, double height)
        {
            uokbmw = new List<orrbgj>();
            _name = name;
            yhvjbh = name;
            _value = value;
            // The annotation has no parent while this initializer runs, so its setters skip the
            // push.
            var field = new orrbgg
            {
                PageIndex = pageIndex,
                yhvjay = x,
                yhvjaz = y,
                yhvjba = width,
                yhvjbb = height
            };
            field.idxxhf = this;
            yhvjbc.Add(field);
        }

        /// <summary>
        /// Picks the value by position in yhvjbd. An index below the lower constant is replaced by
        /// the upper constant, and one above the upper constant throws, so only positions between
        /// the two reach the list. The value is written through yhvjbm, so an attached field calls
        /// SetFormFieldValue, and the new value is returned.
        /// </summary>
        public string pbsfxz(int index = -1)
        {
            if (index < orrbkn.jcomog(1)) index = orrbkn.jcomog(2);
            if (index > orrbkn.jcomog(2)) throw new Exception(orrbkm.jcomod(5447));
            yhvjbm = yhvjbd[index];
            return yhvjbm;
        }

        /// <summary>
        /// Resets the value to the shared uokbmv through the pushing setter.
        /// </summary>
        public void pbsfya() => yhvjbm = uokbmv;
    }

    internal partial class orrbgf : orrbgl, orrbgh, orrbfc, IPdfDocumentObject, IDocumentObject, orrbgi
    {
        private orrbhd _documentHandler;
        private IDocumentId _documentId;
        private string _defaultAppearance;
        private orrbgx _flags;
        private string _originalName;
        private int _integerValue;
        private string _name;
        private uint _objNum;
        private string _description;
        private string _value;

        /// <summary>
        /// Annotations that place this field, backed by uoiemk. As in orrbge, geometry and
        /// PageIndex use only the first entry.
        /// </summary>
        public List<orrbgj> yhvjbc
        {
            get => uoiemk;
            protected set => uoiemk = value;
        }

        /// <summary>
        /// avbsph, avbspi and avbspj each test one bit of yhvjbf and clear it with their own mask.
        /// They do not push on their own; the yhvjbf setter pushes after each change.
        /// </summary>
        public bool avbsph
        {
            get => yhvjbf.HasFlag((orrbgx)orrbkn.jcomog(1125));
            set
            {
                if (value)
                    yhvjbf |= (orrbgx)orrbkn.jcomog(1125);
                else
                    yhvjbf &= (orrbgx)orrbkn.jcomog(1126);
            }
        }

        public bool avbspi
        {
            get => yhvjbf.HasFlag((orrbgx)orrbkn.jcomog(79));
            set
            {
                if (value)
                    yhvjbf |= (orrbgx)orrbkn.jcomog(79);
                else
                    yhvjbf &= (orrbgx)orrbkn.jcomog(1127);
            }
        }

        public orrbhd yvenux
        {
            get => _documentHandler;
            set
            {
                _documentHandler = value;
                foreach (var field in yhvjbc)
                    field.yvenux = value;
            }
        }

        public IDocumentId DocumentId
        {
            get => _documentId;
            set
            {
                _documentId = value;
                foreach (var annotation in yhvjbc)
                    annotation.DocumentId = value;
            }
        }

        /// <summary>
        /// Option list backed by uoiemn. Assigning a new list pushes an update, but editing the
        /// returned list in place does not, so assign the list again for an attached document to
        /// see the edits.
        /// </summary>
        public List<string> yhvjbd
        {
            get => uoiemn;
            set
            {
                uoiemn = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbe
        {
            get => _defaultAppearance;
            set
            {
                _defaultAppearance = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Tests the same bit that the two building constructors store as the starting flags, so it
        /// reads true on a newly built field until it is cleared.
        /// </summary>
        public bool avbspj
        {
            get => yhvjbf.HasFlag((orrbgx)orrbkn.jcomog(51));
            set
            {
                if (value)
                    yhvjbf |= (orrbgx)orrbkn.jcomog(51);
                else
                    yhvjbf &= (orrbgx)orrbkn.jcomog(1128);
            }
        }

        public orrbgx yhvjbf
        {
            get => _flags;
            set
            {
                _flags = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbg => orrbkm.jcomod(5603);

        public string yhvjbh
        {
            get => _originalName;
            protected set => _originalName = value;
        }

        public int yhvjbi
        {
            get => _integerValue;
            set
            {
                _integerValue = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Like the other geometry properties, this one returns a default and ignores the value
        /// when there are no annotations.
        /// </summary>
        public double yhvjbb { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjbb; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjbb = value; } }

        /// <summary>
        /// Same construction as the orrbge version, but with its own separator and prefix strings.
        /// </summary>
        public void ukmpkl(string fontName, int fontSize, Color color) =>
            yhvjbe = FormattableString.Invariant($"{orrbkm.jcomod(5617)}{fontName}{orrbkm.jcomod(5594)}{fontSize}{orrbkm.jcomod(5592)}{color.R / orrbkn.jcomoi(21)}{orrbkm.jcomod(5594)}{color.G / orrbkn.jcomoi(21)}{orrbkm.jcomod(5594)}{color.B / orrbkn.jcomoi(21)}{orrbkm.jcomod(5589)}");

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbl => orrbkm.jcomod(5562);

        public uint ObjNum { get => _objNum; set => _objNum = value; }
        public uint PageIndex { get => yhvjbc.Count == 0 ? (uint)orrbkn.jcomog(1) : yhvjbc.First().PageIndex; set { if (yhvjbc.Count != 0) yhvjbc.First().PageIndex = value; } }

        public bool yhvjbj
        {
            get => yhvjbf.HasFlag((orrbgx)orrbkn.jcomog(2));
            set
            {
                if (value)
                    yhvjbf |= (orrbgx)orrbkn.jcomog(2);
                else
                    yhvjbf &= (orrbgx)orrbkn.jcomog(146);
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        public string yhvjbk
        {
            get => _description;
            set
            {
                _description = value;
                if (DocumentId is not null && yvenux is not null) yvenux.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Fixed kind constant, different from the one orrbge returns.
        /// </summary>
        public orrbgy Type => (orrbgy)orrbkn.jcomog(4);
        public double yhvjay { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjay; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjay = value; } }
        public double yhvjaz { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjaz; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjaz = value; } }
        public double yhvjba { get => yhvjbc.Count == 0 ? orrbkn.jcomoj(23) : yhvjbc.First().yhvjba; set { if (yhvjbc.Count != 0) yhvjbc.First().yhvjba = value; } }

        public string yhvjbm
        {
            get => _value;
            set
            {
                _value = value;
                // As in orrbge, value changes take the SetFormFieldValue path rather than
                // UpdateFormField.
                if (DocumentId is not null && yvenux is not null) yvenux.SetFormFieldValue(DocumentId, this, value);
            }
        }

        /// <summary>
        /// Copy constructor like the orrbge one, except that the option strings are copied into a
        /// new list, so later edits to the source list do not reach this field.
        /// </summary>
        internal orrbgf(orrbgh source)
        {
            uoiemk = new List<orrbgj>();
            uoiemn = new List<string>();
            yhvjbc = source.yhvjbc.Select(annotation => new orrbgg(annotation) { idxxhf = this }).Cast<orrbgj>().ToList();
            uoiemn.AddRange(source.yhvjbd);
            _documentHandler = source.yvenux;
            _defaultAppearance = source.yhvjbe;
            _flags = source.yhvjbf;
            _name = source.Name;
            ObjNum = source.ObjNum;
            // Goes through the DocumentId setter after the annotation copies exist, so each copy
            // is also given the id.
            DocumentId = source.DocumentId;
            yhvjbh = source.yhvjbh;
            _value = source.yhvjbm;
        }

        /// <summary>
        /// Builds a field from document data. Besides the id, object number and annotations handled
        /// as in orrbge, it sets a default appearance and the starting flags and copies the given
        /// options.
        /// </summary>
        internal orrbgf(IDocumentId documentId, uint objNum, string name, string value, IEnumerable<string> options, IEnumerable<orrbgj> annotations)
        {
            uoiemk = new List<orrbgj>();
            uoiemn = new List<string>();
            _documentId = documentId;
            ObjNum = objNum;
            _defaultAppearance = orrbkm.jcomod(5533);
            _name = name;
            yhvjbh = name;
            _value = value;
            _flags = (orrbgx)orrbkn.jcomog(51);
            uoiemn.AddRange(options);
            yhvjbc.AddRange(annotations);
            yhvjbc.ForEach(annotation =>
            {
                annotation.idxxhf = this;
                annotation.DocumentId = documentId;
            });
        }

        /// <summary>
        /// Builds a new field with one annotation at the given rectangle and appends the options
        /// after it. No id or handler is set, so nothing is pushed yet.
        /// </summary>
        public orrbgf(string name, string value, uint pageIndex, double x, double y, double width, double height, IEnumerable<string> options)
        {
            uoiemk = new List<orrbgj>();
            uoiemn = new List<string>();
            _defaultAppearance = orrbkm.jcomod(5746);
            _name = name;
            yhvjbh = name;
            _value = value;
            _flags = (orrbgx)orrbkn.jcomog(51);
            var field = new orrbgg
            {
                PageIndex = pageIndex,
                yhvjay = x,
                yhvjaz = y,
                yhvjba = width,
                yhvjbb = height
            };
            field.idxxhf = this;
            yhvjbc.Add(field);
            uoiemn.AddRange(options);
        }
    }

    internal partial class orrbgg : orrbgj, orrbgi, orrbfc, IPdfDocumentObject, IDocumentObject
    {
        private string _textValue;
        private string _extraText;
        private orrbgw _kind;
        private orrbgh _parentField;
        private orrbhd _documentHandler;
        private double _height;
        private uint _objNum;
        private string _annotationText;
        private uint _pageIndex;
        private IDocumentId _documentId;
        private double _x;
        private double _y;
        private double _width;

        /// <summary>
        /// Each pushing setter on an annotation needs a document id, a parent field and a handler.
        /// The parent is passed to UpdateFormFieldAnnotation together with this annotation.
        /// </summary>
        public string idxxhd
        {
            get => _textValue;
            set
            {
                _textValue = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public string idxxhh
        {
            get => _extraText;
            set
            {
                _extraText = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public orrbgw idxxhe
        {
            get => _kind;
            set
            {
                _kind = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        /// <summary>
        /// Owning field, set by the field constructors. Assigning it pushes nothing.
        /// </summary>
        public orrbgh idxxhf
        {
            get => _parentField;
            set => _parentField = value;
        }

        public List<string> idxxhc
        {
            get => tewsla;
            protected set => tewsla = value;
        }

        /// <summary>
        /// Setting the handler pushes nothing. The fields' yvenux setters normally fill it in.
        /// </summary>
        public orrbhd yvenux
        {
            get => _documentHandler;
            set => _documentHandler = value;
        }

        public double yhvjbb
        {
            get => _height;
            set
            {
                _height = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public uint ObjNum
        {
            // An own number below the constant falls back to the parent's number when a parent
            // exists, so an annotation without its own number reports its field's number.
            get => _objNum < (uint)orrbkn.jcomog(2) && idxxhf != null ? idxxhf.ObjNum : _objNum;
            set => _objNum = value;
        }

        public string idxxhg
        {
            get => _annotationText;
            set
            {
                _annotationText = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public uint PageIndex
        {
            get => _pageIndex;
            set
            {
                _pageIndex = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        /// <summary>
        /// Plain storage; the owning field's DocumentId setter writes it whenever the field's id
        /// changes.
        /// </summary>
        public IDocumentId DocumentId
        {
            get => _documentId;
            set => _documentId = value;
        }

        public double yhvjay
        {
            get => _x;
            set
            {
                _x = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public double yhvjaz
        {
            get => _y;
            set
            {
                _y = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        public double yhvjba
        {
            get => _width;
            set
            {
                _width = value;
                if (DocumentId is not null && idxxhf is not null && yvenux is not null)
                    yvenux.UpdateFormFieldAnnotation(DocumentId, idxxhf, this);
            }
        }

        /// <summary>
        /// Starts with the default kind and an empty text list; every other value keeps its type
        /// default until set.
        /// </summary>
        public orrbgg()
        {
            _kind = (orrbgw)orrbkn.jcomog(4);
            tewsla = new List<string>();
        }

        /// <summary>
        /// Copy constructor that reads every value from the source and writes backing fields
        /// directly, so nothing is pushed.
        /// </summary>
        internal orrbgg(orrbgj source)
        {
            // The kind first gets the default and is then replaced by the source's kind two lines
            // down.
            _kind = (orrbgw)orrbkn.jcomog(4);
            tewsla = new List<string>();
            _kind = source.idxxhe;
            _textValue = source.idxxhd;
            // Only the list reference is assigned, so the copy and the source share one list
            // object and the empty list made above is dropped.
            idxxhc = source.idxxhc;
            yvenux = source.yvenux;
            // The source's parent is taken here, but a field that wraps this constructor in an
            // initializer replaces it with itself.
            idxxhf = source.idxxhf;
            // Goes through the ObjNum setter, so the stored number is whatever the source's getter
            // returned, which for an orrbgg source may already be its parent's number.
            ObjNum = source.ObjNum;
            _annotationText = source.idxxhg;
            DocumentId = source.DocumentId;
            _pageIndex = source.PageIndex;
            _x = source.yhvjay;
            _y = source.yhvjaz;
            _width = source.yhvjba;
            _height = source.yhvjbb;
            _extraText = source.idxxhh;
        }
    }
}

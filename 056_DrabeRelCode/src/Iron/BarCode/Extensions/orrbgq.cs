/*
 * Holds a field whose Type reports CheckBoxFormField, with the same storage as orrbgp: settings, a
 * list of widget annotations, a handler yvenux and a DocumentId. Changes to yhvjbe, yhvjbf, yhvjbi
 * and Name are stored and then reported through UpdateFormField once both DocumentId and yvenux
 * are non-null, while yhvjbm goes through SetFormFieldValue. The fygmm* properties and yhvjbj are
 * views onto single bits of yhvjbf, so toggling one reports the whole flag set through that
 * setter. ukmpkl turns a font and color into text stored through yhvjbe, and page and geometry are
 * delegated to the first annotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal class orrbgq : orrbgl, orrbgh, orrbfc, IronSoftware.Abstractions.Pdf.IPdfDocumentObject, IronSoftware.Abstractions.IDocumentObject, orrbgi
    {

        #region Fields

        /// <summary>
        /// Widget annotations; the first entry backs PageIndex and geometry, and each entry's
        /// idxxhf points back here.
        /// </summary>
        private List<orrbgj> annotations = new List<orrbgj>();
        private List<string> options = new List<string>();
        private string defaultAppearance;
        private orrbgx flags;
        private string fullName;
        private int integerSetting;
        private string name;
        private string description;
        private string fieldValue;
        private orrbhd documentHandler;
        private IronSoftware.Abstractions.Pdf.IDocumentId documentId;
        private uint objNum;

        #endregion


        #region Properties

        public List<orrbgj> yhvjbc { get => annotations; protected set => annotations = value; }

        public List<string> yhvjbd { get => options; protected set => options = value; }


        /// <summary>
        /// Each boolean reads one bit with HasFlag and writes through yhvjbf with OR or AND-NOT, so
        /// other bits survive and the yhvjbf setter makes any handler call; e.g. ReadOnly|Multiline
        /// with fygmmd set to false leaves Multiline.
        /// </summary>
        public bool fygmmd { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsReadOnly); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsReadOnly; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsReadOnly; } }

        public bool fygmme { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsNoViewWhenPrinting); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsNoViewWhenPrinting; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsNoViewWhenPrinting; } }

        public string yhvjbe { get => defaultAppearance; set { defaultAppearance = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public orrbgx yhvjbf { get => flags; set { flags = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public string yhvjbg => orrbkm.jcomod(4820);
        public string yhvjbh { get => fullName; protected set => fullName = value; }
        public int yhvjbi { get => integerSetting; set { integerSetting = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public string Name { get => name; set { name = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public string yhvjbl => orrbkm.jcomod(4775);
        
        public bool fygmmf { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsDoNotScroll); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsDoNotScroll; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsDoNotScroll; } }

        public bool fygmmg { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsRadio); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsRadio; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsRadio; } }

        public bool fygmmh { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsMultiline); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsMultiline; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsMultiline; } }
        public bool yhvjbj { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsNoView); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsNoView; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsNoView; } }
        /// <summary>
        /// Only stored; a new description is not reported to the handler.
        /// </summary>
        public string yhvjbk { get => description; set => description = value; }
        public orrbhd yvenux
        {
            get => documentHandler;
            set
            {
                documentHandler = value;
                // The handler is copied to every annotation currently listed; widgets added
                // afterwards are not reached.
                foreach (var field in yhvjbc)
                {
                    field.yvenux = value;
                }
            }
        }
        public IronSoftware.Abstractions.Pdf.IDocumentId DocumentId
        {
            get => documentId;
            set
            {
                documentId = value;
                // Only annotations already in the list receive the new id.
                foreach (var annotation in yhvjbc)
                {
                    ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)annotation).DocumentId = value;
                }
            }
        }
        public uint ObjNum { get => objNum; set => objNum = value; }
        public uint PageIndex
        {
            // An empty list makes the getter report page 1 and the setter a no-op; the geometry
            // properties below return 0.0 in that case.
            get => yhvjbc.Count == 0 ? 1 : yhvjbc.First().PageIndex;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().PageIndex = value;
            }
        }
        public orrbgy Type => orrbgy.CheckBoxFormField;
        public double yhvjay
        {
            get => yhvjbc.Count == 0 ? 0.0 : yhvjbc.First().yhvjay;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().yhvjay = value;
            }
        }
        public double yhvjaz
        {
            get => yhvjbc.Count == 0 ? 0.0 : yhvjbc.First().yhvjaz;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().yhvjaz = value;
            }
        }
        public double yhvjba
        {
            get => yhvjbc.Count == 0 ? 0.0 : yhvjbc.First().yhvjba;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().yhvjba = value;
            }
        }
        public double yhvjbb
        {
            get => yhvjbc.Count == 0 ? 0.0 : yhvjbc.First().yhvjbb;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().yhvjbb = value;
            }
        }
        /// <summary>
        /// Stored first, then sent through SetFormFieldValue when both id and handler are present.
        /// </summary>
        public string yhvjbm { get => fieldValue; set { fieldValue = value; if (DocumentId != null && yvenux != null) yvenux.SetFormFieldValue(DocumentId, this, value); } }
        #endregion


        public void ukmpkl(string fontName, int fontSize, Color color)
        {
            // Color channels are scaled from 0-255 to 0-1 and alpha is not used, e.g. R 255, G
            // 128, B 0 gives 1, 0.5019608 and 0. FormattableString.Invariant keeps the decimal
            // point independent of the current culture, and storing through yhvjbe reports the
            // result to the handler when attached.
            yhvjbe = FormattableString.Invariant($"{orrbkm.jcomod(4742)}{fontName}{orrbkm.jcomod(4752)}{fontSize}{orrbkm.jcomod(4960)}{(float)color.R / 255}{orrbkm.jcomod(4752)}{(float)color.G / 255}{orrbkm.jcomod(4752)}{(float)color.B / 255}{orrbkm.jcomod(4936)}");
        }

        internal orrbgq(orrbgh source)
        {
            // Each source annotation is wrapped in a new orrbgg tied to this copy; the handler is
            // then assigned through the yvenux property, so its loop hands it to every copied
            // annotation.
            yhvjbc = source.yhvjbc.Select(annotation => new orrbgg(annotation) { idxxhf = this }).Cast<orrbgj>().ToList();
            yvenux = ((orrbfc)source).yvenux;
            // DocumentId is still null here, so these setters only store; it is set last through
            // the property, which passes it to the copied annotations without triggering an
            // update.
            yhvjbe = source.yhvjbe;
            yhvjbf = source.yhvjbf;
            Name = source.Name;
            yhvjbi = source.yhvjbi;
            ObjNum = ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)source).ObjNum;
            DocumentId = ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)source).DocumentId;
            yhvjbh = source.yhvjbh;
            // Assigned to the field directly, so SetFormFieldValue is not called for the copied
            // value.
            fieldValue = source.yhvjbm;
        }
        /// <summary>
        /// DocumentId is set while yhvjbc is still empty and yvenux is never assigned here, so the
        /// setters that follow make no handler calls.
        /// </summary>
        internal orrbgq(IronSoftware.Abstractions.Pdf.IDocumentId documentId, uint objectNumber, string fieldName, string value, IEnumerable<orrbgj> widgets)
        {
            this.DocumentId = documentId;
            ObjNum = objectNumber;
            // Starts from a fixed default for yhvjbe, which ukmpkl can later replace.
            yhvjbe = orrbkm.jcomod(4949);
            Name = fieldName;
            yhvjbh = fieldName;
            yhvjbm = value;
            yhvjbc.AddRange(widgets);
            // Links each added widget back to this field and gives it the id, which the DocumentId
            // setter could not do for an empty list.
            yhvjbc.ForEach(widget => { widget.idxxhf = this; ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)widget).DocumentId = documentId; });
        }
        /// <summary>
        /// Creates an unattached field with a fixed default yhvjbe, the given value and one new
        /// orrbgg annotation holding the page, position and size.
        /// </summary>
        public orrbgq(string fieldName, string value, uint pageIndex, double x, double y, double width, double height)
        {
            yhvjbe = orrbkm.jcomod(4866);
            Name = fieldName;
            yhvjbh = fieldName;
            yhvjbm = value;
            yhvjbc.Add(new orrbgg() { PageIndex = pageIndex, yhvjay = x, yhvjaz = y, yhvjba = width, yhvjbb = height, idxxhf = this } );
        }
    }
}

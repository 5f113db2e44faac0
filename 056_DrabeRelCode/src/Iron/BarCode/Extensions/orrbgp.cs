/*
 * Holds one field's settings along with the list of widget annotations that place it on pages, and
 * reports setting changes to a document handler. The setters of yhvjbe, yhvjbf, yhvjbi, Name and
 * yhvjbj store the value and then call UpdateFormField, but only when both DocumentId and the
 * handler yvenux are non-null; yhvjbm calls SetFormFieldValue instead. Page and geometry are not
 * stored here but read from and written to the first entry of yhvjbc. The handler and DocumentId
 * setters pass the new value to every annotation already in the list, so widgets added later need
 * it assigned separately, as the internal constructors do.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Iron.BarCode.Extensions
{
    internal class orrbgp : orrbgl, orrbgh, orrbfc, IronSoftware.Abstractions.Pdf.IPdfDocumentObject, IronSoftware.Abstractions.IDocumentObject, orrbgi
    {
        /// <summary>
        /// Widget annotations of this field; the first entry backs PageIndex and the four geometry
        /// values.
        /// </summary>
        private List<orrbgj> annotations = new List<orrbgj>();
        private List<string> options = new List<string>();
        /// <summary>
        /// Target of UpdateFormField and SetFormFieldValue; while null, changes stay local.
        /// </summary>
        private orrbhd documentHandler;
        private string defaultAppearance;
        private orrbgx flags;
        private string fullName;
        private int integerSetting;
        private string name;
        private string description;
        private IronSoftware.Abstractions.Pdf.IDocumentId documentId;
        private string fieldValue;
        private uint objNum;

        public List<orrbgj> yhvjbc { get => annotations; protected set => annotations = value; }
        public List<string> yhvjbd { get => options; protected set => options = value; }
        public orrbhd yvenux
        {
            get => documentHandler;
            set
            {
                documentHandler = value;
                // Each annotation gets the same handler; annotations added after this assignment
                // are not reached by the loop.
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
                // Same propagation as yvenux: only annotations in the list at this moment receive
                // the new id.
                foreach (var annotation in yhvjbc)
                {
                    ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)annotation).DocumentId = value;
                }
            }
        }
        /// <summary>
        /// The value is stored before the call, so the object passed as this already carries it;
        /// the null checks let a field be built and edited before it is attached.
        /// </summary>
        public string yhvjbe { get => defaultAppearance; set { defaultAppearance = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public orrbgx yhvjbf { get => flags; set { flags = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public orrbgy Type => orrbgy.FormFieldAnnotationText;
        public string yhvjbg => orrbkm.jcomod(4693);
        public string yhvjbh { get => fullName; protected set => fullName = value; }
        public int yhvjbi { get => integerSetting; set { integerSetting = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public string Name { get => name; set { name = value; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        public string yhvjbl => orrbkm.jcomod(4640);
        /// <summary>
        /// Sets or clears only the NoView bit and keeps the rest, e.g. NoView|Multiline assigned
        /// false leaves Multiline.
        /// </summary>
        public bool yhvjbj { get => yhvjbf.HasFlag(orrbgx.PdfFormFieldFlagsNoView); set { if (value) yhvjbf |= orrbgx.PdfFormFieldFlagsNoView; else yhvjbf &= ~orrbgx.PdfFormFieldFlagsNoView; if (DocumentId != null && yvenux != null) yvenux.UpdateFormField(DocumentId, this); } }
        /// <summary>
        /// Unlike the neighbouring setters, a new description is only stored and never sent to the
        /// handler.
        /// </summary>
        public string yhvjbk { get => description; set => description = value; }
        /// <summary>
        /// The value goes to the handler through SetFormFieldValue, not UpdateFormField.
        /// </summary>
        public string yhvjbm { get => fieldValue; set { fieldValue = value; if (DocumentId != null && yvenux != null) yvenux.SetFormFieldValue(DocumentId, this, value); } }
        public uint ObjNum { get => objNum; set => objNum = value; }
        public uint PageIndex
        {
            // With no annotations the getter reports page 1 and the setter does nothing, so
            // assigning 3 to an empty field and reading back still gives 1.
            get => yhvjbc.Count == 0 ? 1 : yhvjbc.First().PageIndex;
            set
            {
                if (yhvjbc.Count != 0)
                    yhvjbc.First().PageIndex = value;
            }
        }
        public double yhvjay
        {
            // The geometry values follow the same rule, with 0.0 as the empty default.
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

        public void ukmpkl(string fontName, int fontSize, Color color)
        {
            throw new NotImplementedException(orrbkm.jcomod(4617));
        }

        /// <summary>
        /// Copies another field: each source annotation is wrapped in a new orrbgg whose idxxhf
        /// points to this copy, so the copy owns separate annotation objects.
        /// </summary>
        internal orrbgp(orrbgh source)
        {
            yhvjbc = source.yhvjbc.Select(annotation => new orrbgg(annotation){ idxxhf = this} ).Cast<orrbgj>().ToList();
            documentHandler = ((orrbfc)source).yvenux;
            // documentId is still null at this point, so these setters only store values and make
            // no handler call.
            yhvjbe = source.yhvjbe;
            yhvjbf = source.yhvjbf;
            Name = source.Name;
            ObjNum = ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)source).ObjNum;
            documentId = ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)source).DocumentId;
            yhvjbh = source.yhvjbh;
            // Assigned to the field directly, so SetFormFieldValue is not called for the copied
            // value.
            fieldValue = source.yhvjbm;
        }
        /// <summary>
        /// DocumentId is set while yhvjbc is still empty and yvenux is never assigned here, so the
        /// setters below notify nothing.
        /// </summary>
        internal orrbgp(IronSoftware.Abstractions.Pdf.IDocumentId documentId, uint objectNumber, string fieldName, string value, IEnumerable<orrbgj> widgets)
        {
            this.DocumentId = documentId;
            ObjNum = objectNumber;
            Name = fieldName;
            yhvjbh = fieldName;
            yhvjbm = value;
            yhvjbc.AddRange(widgets);
            // Links each added widget back to this field and gives it the id, which the DocumentId
            // setter above could not do for an empty list.
            yhvjbc.ForEach(widget => { widget.idxxhf = this; ((IronSoftware.Abstractions.Pdf.IPdfDocumentObject)widget).DocumentId = documentId; });
        }
        /// <summary>
        /// Creates an unattached field with one new orrbgg annotation carrying the page index,
        /// position and size; with no id or handler the setters only store.
        /// </summary>
        public orrbgp(string fieldName, uint pageIndex, double x, double y, double width, double height)
        {
            Name = fieldName;
            yhvjbh = fieldName;
            yhvjbc.Add(new orrbgg() { PageIndex = pageIndex, yhvjay = x, yhvjaz = y, yhvjba = width, yhvjbb = height, idxxhf = this } );
        }
    }
}

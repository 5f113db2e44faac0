/*
 * Builds a page's form by walking the page's annotations through the native binding provider,
 * keeping the qualifying ones as fields and then loading each field with the same loader. Load
 * reads the document, page and form environment handles with Value, so all three must already be
 * set or it throws. Accept visits the form first and then each field in list order.
 */
using System;
using System.Collections.Generic;

using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Native;

namespace IronPdf.Pdfium.Domain.Forms
{
    internal class PdfiumForm : IPdfiumForm
    {
        private readonly List<PdfiumFormField> fields = new List<PdfiumFormField>();
        private readonly Dictionary<String, Object> dictionary = new Dictionary<String, Object>();

        public PdfiumForm(IPdfiumPage page)
        {
            this.Page = page ?? throw new ArgumentNullException(nameof(page));
        }

        public IntPtr? Handle { get; private set; } = null;

        public IEnumerable<PdfiumFormField> Fields => this.fields;
        public IDictionary<String, Object> Dictionary => this.dictionary;

        public INativeBindingProvider Provider { get; private set; }

        public IPdfiumPage Page { get; }

        public void Accept<TResult>(IPdfiumVisitor<TResult> visitor)
        {
            if (visitor != null) { visitor.Visit(this); }
            foreach (var field in this.Fields) { field.Accept(visitor); }
        }

        public void Dispose()
        {
            this.Handle = null;
        }

        /// <summary>
        /// Fields is empty and Provider is null until this runs, and each call appends to the
        /// existing list again.
        /// </summary>
        public void Load(IPdfiumLoader loader)
        {
            this.Provider = loader.Provider;

            this.Provider.FPDF_GetFormType(this.Page.Document.Handle.Value);

            var count = this.Provider.FPDFPage_GetAnnotCount(this.Page.Handle.Value);
            for (Int32 i = 0; i < count; i++)
            {
                var fieldHandle = this.Provider.FPDFPage_GetAnnot(this.Page.Handle.Value, i);
                this.Provider.FPDFAnnot_GetSubtype(fieldHandle);
                // Only annotations whose form field type equals 4 become fields; every other
                // annotation is skipped.
                if (this.Provider.FPDFAnnot_GetFormFieldType(this.Page.Document.FormEnvironmentHandle.Value, fieldHandle) == 4)
                {
                    // Index is one-based over all annotations on the page, so the annotation at
                    // position 2 gets Index 3 even when earlier ones were skipped.
                    this.fields.Add(new PdfiumFormField(fieldHandle, this) { Index = i + 1 });
                }
            }

            foreach (var field in this.fields) { field.Load(loader); }
        }
    }
}

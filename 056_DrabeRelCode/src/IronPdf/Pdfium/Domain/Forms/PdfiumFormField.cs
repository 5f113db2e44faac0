/*
 * Wraps one annotation handle and reads or writes its string under the "V" key through the native
 * provider. Provider stays null until Load copies it from the loader, so Value must not be read or
 * assigned before Load.
 */
using System;
using System.Collections.Generic;
using System.Text;

using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Native;

namespace IronPdf.Pdfium.Domain.Forms
{
    internal class PdfiumFormField : INativeObject
    {
        private readonly Dictionary<String, Object> dictionary = new Dictionary<String, Object>();

        public PdfiumFormField(IntPtr handle, IPdfiumForm form)
        {
            this.Handle = handle;
            this.Form = form ?? throw new ArgumentNullException(nameof(form));
        }

        public IntPtr? Handle { get; }
        public IPdfiumForm Form { get; }
        public IDictionary<String, Object> Dictionary => this.dictionary;
        public INativeBindingProvider Provider { get; private set; }
        public String Value { get => this.LoadValue(); set => this.SetValue(value); }

        public Int32 Index { get; internal set; }

        private void SetValue(String value) =>
            this.Provider.FPDFAnnot_SetStringValue(this.Handle.Value, "V", value);

        private String LoadValue()
        {
            // Values are read into a fixed 4096-byte buffer, and that size is passed to the native
            // call as the limit.
            var bytes = new Byte[4096];
            var length = this.Provider.FPDFAnnot_GetStringValue(this.Handle.Value, "V", bytes, (UInt32)bytes.Length);

            // The native call returns a byte count; the bytes are decoded as UTF-16 little-endian,
            // and a count of 2 or less yields null instead of a string.
            if (length > 2)
            {
                return Encoding.Unicode.GetString(bytes, 0, length);
            }

            return null;
        }

        public void Load(IPdfiumLoader loader) => this.Provider = loader.Provider;
        public void Accept<TResult>(IPdfiumVisitor<TResult> visitor) { if (visitor != null) { visitor.Visit(this); } }
    }
}

/*
 * Event data that carries a non-null PDF text and a settable flag that handlers use to report a
 * barcode.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class PDFEventArgs : EventArgs
    {
        private string m_PDFContent;

        private bool m_HasBarCode;

        public string PDFContent => m_PDFContent;

        public bool HasBarCode
        {
            get { return m_HasBarCode; }
            set { m_HasBarCode = value; }
        }

        public PDFEventArgs(string PDFContent)
        {
            // Null is rejected at construction, so PDFContent is never null.
            if (PDFContent == null)
            {
                throw new ArgumentNullException("PDFContent");
            }

            this.m_PDFContent = PDFContent;
        }
    }
}

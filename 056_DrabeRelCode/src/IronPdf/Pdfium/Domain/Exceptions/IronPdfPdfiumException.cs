/*
 * Defines the application exception used for Pdfium errors, carrying a message and an optional
 * inner exception.
 */
namespace IronPdf.Pdfium.Domain.Exceptions
{
    using System;

    internal class IronPdfPdfiumException : ApplicationException
    {
        public IronPdfPdfiumException(
            String message,
            Exception innerException = null)
            : base(message, innerException)
        { }
    }
}

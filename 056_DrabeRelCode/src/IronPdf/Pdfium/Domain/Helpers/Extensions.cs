/*
 * Extension helpers that turn a Pdfium error code into an exception with a readable message, and
 * test whether a native pointer is set.
 */
using System;

using IronPdf.Pdfium.Domain.Native.Marshaling;
using IronPdf.Pdfium.Domain.Exceptions;

namespace IronPdf.Pdfium.Domain.Helpers
{
    internal static class ExceptionHelper
    {
        public static Exception ToException(this FPDF_ERR error)
        {
            // Each listed code, success included, yields an IronPdfPdfiumException; any other code
            // falls through and returns null, so callers must check the result before throwing it.
            switch (error)
            {
                case FPDF_ERR.FPDF_ERR_SUCCESS:
                    return new IronPdfPdfiumException("No error.");
                case FPDF_ERR.FPDF_ERR_UNKNOWN:
                    return new IronPdfPdfiumException("Unknown error.");
                case FPDF_ERR.FPDF_ERR_FILE:
                    return new IronPdfPdfiumException("File not found or could not be opened.");
                case FPDF_ERR.FPDF_ERR_FORMAT:
                    return new IronPdfPdfiumException("File not in PDF format or corrupted.");
                case FPDF_ERR.FPDF_ERR_PASSWORD:
                    return new IronPdfPdfiumException("Password required or incorrect password.");
                case FPDF_ERR.FPDF_ERR_SECURITY:
                    return new IronPdfPdfiumException("Unsupported security scheme");
                case FPDF_ERR.FPDF_ERR_PAGE:
                    return new IronPdfPdfiumException("Page not found or content error.");
            }

            return null;
        }
    }
}
namespace IronPdf.Pdfium.Domain.Helpers
{
    using System;

    internal static class IntPtrHelper
    {
        public static Boolean ValidPointer(this IntPtr pointer) =>
            pointer != IntPtr.Zero;

        /// <summary>
        /// A null nullable pointer becomes IntPtr.Zero through GetValueOrDefault, so it counts as
        /// invalid just like an explicit zero pointer.
        /// </summary>
        public static Boolean ValidPointer(this IntPtr? pointer) =>
            pointer.GetValueOrDefault().ValidPointer();
    }
}

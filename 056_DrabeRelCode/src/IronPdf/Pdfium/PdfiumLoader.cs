/*
 * Exposes one entry point, hidden from editor completion, that passes a deployment path to
 * NativeMethods.TryLoadNativeLibrary.
 */
using System.ComponentModel;
using System.Runtime.Versioning;

namespace IronPdf.Pdfium
{
    internal static class PdfiumLoader
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AssertPdfiumInitialized(string dll_deployment_path)
        {
            NativeMethods.TryLoadNativeLibrary(dll_deployment_path);
        }
    }
}

/*
 * Prints a PDF file by loading it into a short-lived DevExpress viewer control, which is disposed
 * once printing returns.
 */
using DevExpress.XtraPdfViewer;

using Obbenix.Fa.Client.Framework.Framework.Services;
namespace Obbenix.Fa.Client.Views.Services;

/// <summary>
/// Prints pdf files.
/// </summary>
public class PrintPdfService : IPrintPdfService
{
    /// <inheritdoc/>
    public void PrintPdf(string pdfFilePath)
    {
        using var pdfViewer = new PdfViewer();
        pdfViewer.LoadDocument(pdfFilePath);
        pdfViewer.Print();
    }

}

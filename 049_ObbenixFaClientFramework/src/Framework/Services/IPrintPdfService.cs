/*
 * Prints a PDF document, given the path to its file.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Services;

public interface IPrintPdfService
{
    void PrintPdf(string pdfFilePath);
}

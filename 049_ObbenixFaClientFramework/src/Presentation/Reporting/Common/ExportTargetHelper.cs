/*
 * Maps each ExportTarget value to a file extension that includes its leading dot, as an extension
 * method on the enum.
 */
using Obbenix.Fa.Client.Framework.Framework;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

public static class ExportTargetHelper
{
    public static string GetFileExtension(this ExportTarget exportTarget)
    {
        // Some targets share an extension: Tiff and MultiTiff both give ".tiff", and Text and
        // TextLayout both give ".txt", so the extension alone cannot tell those targets apart.
        // Jpeg gives ".jpg" and MetaFile gives ".emf". Any value not listed, such as an integer
        // cast to the enum, throws a plain Exception instead of returning a default.
        return exportTarget switch
        {
            ExportTarget.Csv => ".csv",
            ExportTarget.Json => ".json",
            ExportTarget.Pdf => ".pdf",
            ExportTarget.Jpeg => ".jpg",
            ExportTarget.Png => ".png",
            ExportTarget.Svg => ".svg",
            ExportTarget.Xlsx => ".xlsx",
            ExportTarget.Html => ".html",
            ExportTarget.Rtf => ".rtf",
            ExportTarget.Bitmap => ".bmp",
            ExportTarget.MetaFile => ".emf",
            ExportTarget.Tiff => ".tiff",
            ExportTarget.MultiTiff => ".tiff",
            ExportTarget.Xls => ".xls",
            ExportTarget.Docx => ".docx",
            ExportTarget.Xps => ".xps",
            ExportTarget.Mhtml => ".mhtml",
            ExportTarget.Xhtml => ".xhtml",
            ExportTarget.Jqm => ".jqm",
            ExportTarget.Xml => ".xml",
            ExportTarget.Text => ".txt",
            ExportTarget.TextLayout => ".txt",
            ExportTarget.Tty => ".tty",
            ExportTarget.Preview => ".prv",
            ExportTarget.Pptx => ".pptx",
            _ => throw new Exception("Unknown LL format")
        };
    }
}

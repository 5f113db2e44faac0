/*
 * Maps a List & Label export target to the file extension for its output, as an extension method
 * on LlExportTarget.
 */
using combit.Reporting;

namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;

public static class LlExportTargetHelper
{
    public static string GetFileExtension(this LlExportTarget LlExportTarget)
    {
        // Some targets share an extension: both TIFF targets give .tiff, and TEXT and ANSI both
        // give .txt. Each extension includes the leading dot. Any target not listed here, such as
        // an enum member added later, throws a plain Exception instead of falling back to a
        // default extension.
        return LlExportTarget switch
        {
            LlExportTarget.LL_EXPORT_TARGET_CSV => ".csv",
            LlExportTarget.LL_EXPORT_TARGET_JSON => ".json",
            LlExportTarget.LL_EXPORT_TARGET_PDF => ".pdf",
            LlExportTarget.LL_EXPORT_TARGET_JPG => ".jpg",
            LlExportTarget.LL_EXPORT_TARGET_PNG => ".png",
            LlExportTarget.LL_EXPORT_TARGET_SVG => ".svg",
            LlExportTarget.LL_EXPORT_TARGET_XLSX => ".xlsx",
            LlExportTarget.LL_EXPORT_TARGET_HTML => ".html",
            LlExportTarget.LL_EXPORT_TARGET_RTF => ".rtf",
            LlExportTarget.LL_EXPORT_TARGET_BMP => ".bmp",
            LlExportTarget.LL_EXPORT_TARGET_EMF => ".emf",
            LlExportTarget.LL_EXPORT_TARGET_TIFF => ".tiff",
            LlExportTarget.LL_EXPORT_TARGET_TIFF_MULTIPAGE => ".tiff",
            LlExportTarget.LL_EXPORT_TARGET_XLS => ".xls",
            LlExportTarget.LL_EXPORT_TARGET_DOCX => ".docx",
            LlExportTarget.LL_EXPORT_TARGET_XPS => ".xps",
            LlExportTarget.LL_EXPORT_TARGET_MHTML => ".mhtml",
            LlExportTarget.LL_EXPORT_TARGET_XHTML => ".xhtml",
            LlExportTarget.LL_EXPORT_TARGET_JQM => ".jqm",
            LlExportTarget.LL_EXPORT_TARGET_XML => ".xml",
            LlExportTarget.LL_EXPORT_TARGET_TEXT => ".txt",
            LlExportTarget.LL_EXPORT_TARGET_ANSI => ".txt",
            LlExportTarget.LL_EXPORT_TARGET_TTY => ".tty",
            LlExportTarget.LL_EXPORT_TARGET_PRV => ".prv",
            LlExportTarget.LL_EXPORT_TARGET_PPTX => ".pptx",
            _ => throw new Exception("Unknown LL format"),
        };
    }
}

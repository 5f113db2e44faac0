namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Defines custom enum to avoid access to the BoldReports.Web assembly.
/// </summary>
public enum ExportTarget
{
    /// <summary>
    /// Csv is 0 and is the default; keep the order if the values are stored.
    /// </summary>
    Csv,

    Json,

    Pdf,

    Jpeg,

    Png,

    Svg,

    Xlsx,

    Html,

    Rtf,

    Bitmap,

    MetaFile,

    Tiff,

    MultiTiff,

    Xls,

    Docx,

    Xps,

    Mhtml,

    Xhtml,

    Jqm,

    Xml,

    Text,

    TextLayout,

    Tty,

    Preview,

    Pptx,
}

// Stand-in for combit List & Label's enumerations (combit.Reporting) that 047 and its callers
// name: the export targets, languages, project types, print modes and options.
namespace combit.Reporting;

/// <summary>
/// The export formats. The LL_EXPORT_TARGET_* names are the formats; the short names that the
/// callers use name the same formats (the engine has one PDF exporter, so Pdf and Pdfium are one).
/// </summary>
public enum LlExportTarget
{
    LL_EXPORT_TARGET_CSV,
    LL_EXPORT_TARGET_JSON,
    LL_EXPORT_TARGET_PDF,
    LL_EXPORT_TARGET_JPG,
    LL_EXPORT_TARGET_PNG,
    LL_EXPORT_TARGET_SVG,
    LL_EXPORT_TARGET_XLSX,
    LL_EXPORT_TARGET_HTML,
    LL_EXPORT_TARGET_RTF,
    LL_EXPORT_TARGET_BMP,
    LL_EXPORT_TARGET_EMF,
    LL_EXPORT_TARGET_TIFF,
    LL_EXPORT_TARGET_TIFF_MULTIPAGE,
    LL_EXPORT_TARGET_XLS,
    LL_EXPORT_TARGET_DOCX,
    LL_EXPORT_TARGET_XPS,
    LL_EXPORT_TARGET_MHTML,
    LL_EXPORT_TARGET_XHTML,
    LL_EXPORT_TARGET_JQM,
    LL_EXPORT_TARGET_XML,
    LL_EXPORT_TARGET_TEXT,
    LL_EXPORT_TARGET_ANSI,
    LL_EXPORT_TARGET_TTY,
    LL_EXPORT_TARGET_PRV,
    LL_EXPORT_TARGET_PPTX,

    Csv = LL_EXPORT_TARGET_CSV,
    Json = LL_EXPORT_TARGET_JSON,
    Pdf = LL_EXPORT_TARGET_PDF,
    Pdfium = LL_EXPORT_TARGET_PDF,
    Jpeg = LL_EXPORT_TARGET_JPG,
    Png = LL_EXPORT_TARGET_PNG,
    Svg = LL_EXPORT_TARGET_SVG,
    Xlsx = LL_EXPORT_TARGET_XLSX,
    Html = LL_EXPORT_TARGET_HTML,
    Rtf = LL_EXPORT_TARGET_RTF,
    Bitmap = LL_EXPORT_TARGET_BMP,
    Bmp = LL_EXPORT_TARGET_BMP,
    MetaFile = LL_EXPORT_TARGET_EMF,
    Emf = LL_EXPORT_TARGET_EMF,
    Tiff = LL_EXPORT_TARGET_TIFF,
    Tif = LL_EXPORT_TARGET_TIFF,
    MultiTiff = LL_EXPORT_TARGET_TIFF_MULTIPAGE,
    Xls = LL_EXPORT_TARGET_XLS,
    Docx = LL_EXPORT_TARGET_DOCX,
    Xps = LL_EXPORT_TARGET_XPS,
    Mhtml = LL_EXPORT_TARGET_MHTML,
    Mime = LL_EXPORT_TARGET_MHTML,
    Xhtml = LL_EXPORT_TARGET_XHTML,
    Jqm = LL_EXPORT_TARGET_JQM,
    Xml = LL_EXPORT_TARGET_XML,
    Text = LL_EXPORT_TARGET_TEXT,
    Txt = LL_EXPORT_TARGET_TEXT,
    TextLayout = LL_EXPORT_TARGET_ANSI,
    Tty = LL_EXPORT_TARGET_TTY,
    Preview = LL_EXPORT_TARGET_PRV,
    Pptx = LL_EXPORT_TARGET_PPTX,
}

public enum LlExportOption
{
    XML_Exporter_Indent,
}

public enum LlLanguage
{
    German,
    English,
    French,
    Italian,
}

[Flags]
public enum LlProject
{
    List = 1,
    Label = 2,
    FileAlsoNew = 0x8000,
}

[Flags]
public enum LlPrintMode
{
    PrintAllPages = 1,
    ShowProgress = 2,
}

public enum LlBoxType
{
    None,
}

/// <summary>Whether the variables are handed to the engine as fields or as variables.</summary>
public enum LlAutoMasterMode
{
    AsFields,
    AsVariables,
}

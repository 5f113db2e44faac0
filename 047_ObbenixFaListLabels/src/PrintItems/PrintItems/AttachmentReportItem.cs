/*
 * Prints an existing PDF attachment through the PDF template item.
 */
namespace Obbenix.Fa.ListLabels.PrintItems.PrintItems;

internal class AttachmentReportItem : PdfTemplateReportItem
{
    private string _attachmentFilePath;

    public AttachmentReportItem(string attachmentFilePath, ReportData templateReport,
        Func<string, string> getTempPathFunc, Action<string> logMessage, IList<string> generatedFiles) : base(
        templateReport, getTempPathFunc, logMessage, generatedFiles)
    {
        _attachmentFilePath = attachmentFilePath;
    }

    /// <summary>
    /// Overrides the base lookup of ReportFilter.pdf, so no temp file is written and the given path
    /// is used as it stands.
    /// </summary>
    protected override string PreparePdfFile()
    {
        return _attachmentFilePath;
    }
}

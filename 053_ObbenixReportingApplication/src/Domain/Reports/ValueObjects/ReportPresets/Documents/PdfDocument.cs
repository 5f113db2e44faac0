/*
 * Preset for a PDF document report. It holds the PDF bytes or a path to the file, a header flag
 * and an extra title. A reset runs the base defaults, then sets each member.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Documents;

internal class PdfDocument : BaseReportPresets
{
    /// <summary>
    ///     PDF Content
    /// </summary>
    [StructuredJsonPath("document.pdfContent")]
    public byte[] Pdf { get; set; }

    /// <summary>
    ///     PDF Path
    /// </summary>
    [StructuredJsonPath("document.pdfPath")]
    public string PdfPath { get; set; }

    /// <summary>
    ///     Show Header
    /// </summary>
    [StructuredJsonPath("display.showHeader")]
    public bool ShowHeader { get; set; }

    /// <summary>
    ///     Additional Title
    /// </summary>
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    /// <summary>
    /// Pdf, PdfPath and AdditionalTitle have no initializers and are null until a reset sets them
    /// to an empty array or empty string.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        Pdf = [];
        PdfPath = string.Empty;
        ShowHeader = false;
        AdditionalTitle = string.Empty;
    }
}

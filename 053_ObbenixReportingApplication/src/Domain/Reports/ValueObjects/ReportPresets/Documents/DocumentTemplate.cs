/*
 * Preset for a document report built from an image or a file path, with link, header and
 * extra-title settings. A reset runs the base defaults, then gives every member a starting value.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Documents;

internal class DocumentTemplate : BaseReportPresets
{
    /// <summary>
    ///     Image
    /// </summary>
    [StructuredJsonPath("document.imageContent")]
    public byte[] Image { get; set; }

    /// <summary>
    ///     Path
    /// </summary>
    [StructuredJsonPath("document.filePath")]
    public string FilePath { get; set; }

    /// <summary>
    ///     Is Link
    /// </summary>
    [StructuredJsonPath("display.isLink")]
    public bool IsLink { get; set; }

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
    /// Image, FilePath and AdditionalTitle have no initializers and are null until this runs.
    /// Afterwards they hold an empty array or empty string instead.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        Image = [];
        FilePath = string.Empty;
        IsLink = false;
        ShowHeader = false;
        AdditionalTitle = string.Empty;
    }
}

/*
 * A report entry in a report job, pointing to a report and a preset together with the report type.
 * The report type is kept private and can be changed only through SetReportType. Clone also
 * deep-copies the preset, so the copied item refers to its own preset.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ReportJobs;

public class ReportJobReportItem : ReportJobItem
{
    public ReportId ReportId { get; private set; } = default!;
    public PresetId PresetId { get; private set; } = default!;
    /// <summary>
    /// This can be null when the item was built without the internal constructor, and Clone refuses
    /// to run in that case.
    /// </summary>
    public Preset? Preset { get; private set; }
    private ReportType? _reportType;


    internal ReportJobReportItem(ReportId reportId, Preset preset, PresetId reportPresetId, int orderNumber, ReportType reportType, LocalizedString itemDescription, bool autoRefresh) : base(ReportJobItemType.Report)
    {
        Id = ReportJobItemId.Of(Guid.NewGuid());
        ReportId = reportId;
        SetOrderNumber(orderNumber);
        Preset = preset;
        PresetId = reportPresetId;
        _reportType = reportType;
        Description = itemDescription;
        AutoRefresh = autoRefresh;
    }

    private ReportJobReportItem() : base(ReportJobItemType.Report)
    {

    }

    public void SetReportType(ReportType reportType)
    {
        _reportType = reportType;
    }

    public void SetPresetId(PresetId presetId)
    {
        PresetId = presetId;
    }

    /// <summary>
    /// Throws when Preset or the report type is missing. The clone's PresetId is taken from the
    /// cloned preset, not from this item's PresetId, so the two items never share a preset id.
    /// </summary>
    public override ReportJobItem Clone()
    {
        ArgumentNullException.ThrowIfNull(Preset);

        var clonedPreset = Preset.Clone();
        var cloned = new ReportJobReportItem(ReportId, clonedPreset, clonedPreset.PresetId, OrderNumber, GetReportTypeOrThrow(), Description, AutoRefresh);
        cloned.SetName(Name);
        return cloned;
    }

    /// <summary>
    /// Clone depends on this to avoid building an item whose report type is null.
    /// </summary>
    private ReportType GetReportTypeOrThrow()
    {
        if (_reportType is not null)
        {
            return _reportType;
        }

        throw new InvalidOperationException("ReportType is not set for this ReportJobReportItem.");
    }
}

/*
 * Models a report preset that is default only when CreateDefault builds it. Create rejects an
 * empty name through NameCannotBeEmptyRule and marks the preset non-default. OverwriteFrom takes
 * single-preset mode from the report type, while Clone always copies every dated value.
 */
using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.Rules;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets;

public class ReportPreset : Preset
{
    public Guid ReportPresetsCollectionId { get; }

    private ReportPreset(PresetId presetId, LocalizedString name, bool isDefault)
        : base(presetId, name, isDefault) { }

    public static ReportPreset CreateDefault()
    {
        // The only path that sets isDefault to true, and it skips the name rule so that the empty
        // name is allowed.
        return new ReportPreset(PresetId.Of(Guid.NewGuid()), LocalizedString.Empty, isDefault: true);
    }
    public static ReportPreset Create(PresetId id, LocalizedString name)
    {
        BusinesRuleExtension.Check(new NameCannotBeEmptyRule(name));
        return new ReportPreset(id, name, isDefault: false);
    }

    public static ReportPreset Create(TenantId tenantId, ReportId reportId, ReportType reportType, PresetId id, LocalizedString name, PresetValue value)
    {
        var preset = Create(id, name);
        preset.SavePresetValue(reportId, tenantId, reportType, value);

        return preset;
    }
    /// <summary>
    /// Whether only the newest source value is kept depends on reportType.HasSinglePreset.
    /// </summary>
    public void OverwriteFrom(Preset preset, ReportType reportType)
    {
        OverwriteFrom(preset, reportType.HasSinglePreset);
    }
    /// <summary>
    /// With hasSinglePreset false, clones of all dated values are copied, whatever the report type.
    /// </summary>
    public override Preset Clone()
    {
        var report = ReportPreset.Create(PresetId.Of(Guid.NewGuid()), Name);
        report.OverwriteFrom(this, hasSinglePreset: false);
        return report;
    }
}

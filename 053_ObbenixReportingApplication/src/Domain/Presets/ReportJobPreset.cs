/*
 * Models a job preset, which is always marked default and always overwritten in single-preset
 * mode. OverwriteFrom and Clone therefore leave it with at most the source's newest value. Its
 * Create runs no name check, unlike ReportPreset.Create, which lets CreateDefault use
 * LocalizedString.Empty.
 */
using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets;

public class ReportJobPreset : Preset
{
    private ReportJobPreset(PresetId presetId, LocalizedString name)
        : base(presetId, name, isDefault: true) { }

    public static ReportJobPreset CreateDefault()
    {
        return new ReportJobPreset(PresetId.Of(Guid.NewGuid()), LocalizedString.Empty);
    }

    public static ReportJobPreset Create(PresetId id, LocalizedString name)
    {
        return new ReportJobPreset(id, name);
    }

    /// <summary>
    /// Imported values are added as given, without the one-value trimming that SavePresetValue
    /// applies, so several dated values can remain.
    /// </summary>
    public static ReportJobPreset RehydrateForImport(PresetId id, LocalizedString name, IReadOnlyList<PresetValue> values)
    {
        var preset = Create(id, name);
        foreach (var value in values)
        {
            preset.AddImportedValue(value);
        }

        return preset;
    }

    /// <summary>
    /// The value goes through SavePresetValue, so the report type decides between dated storage and
    /// single-value storage.
    /// </summary>
    public static ReportJobPreset Create(TenantId tenantId, ReportId reportId, ReportType reportType, PresetId id, LocalizedString name, PresetValue value)
    {
        var preset = Create(id, name);
        preset.SavePresetValue(reportId, tenantId, reportType, value);
        return preset;
    }

    public void OverwriteFrom(Preset preset)
    {
        OverwriteFrom(preset, hasSinglePreset: true);
    }

    /// <summary>
    /// The copy gets a new random id and the same name, and single mode keeps only this preset's
    /// newest value.
    /// </summary>
    public override Preset Clone()
    {
        var report = ReportJobPreset.Create(PresetId.Of(Guid.NewGuid()), Name);
        report.OverwriteFrom(this);
        return report;
    }
}

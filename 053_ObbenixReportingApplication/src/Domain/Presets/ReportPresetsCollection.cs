/*
 * Holds all presets of one report for one tenant and routes each value save through the report
 * type it keeps. SaveDefaultValue and a default AddMigratedPreset create a default preset when no
 * preset is marked default. SaveDefaultValueFromPreset creates one when no ReportPreset is marked
 * default. Lookups by id in save, rename and remove are guarded by
 * PresetInfoMustContainPresetIdRule, and a removal records a ReportPresetRemovedDomainEvent.
 * SetReportType changes how later saves store dated values, but not the values already stored.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.DomainEvents;
using Obbenix.Reporting.Application.Domain.Presets.Rules;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets;

public class ReportPresetsCollection : IHasDomainEvent
{
    /// <summary>
    /// A new random Guid for each collection built by the parameterized constructor. The
    /// parameterless one does not set it.
    /// </summary>
    private Guid _id;
    /// <summary>
    /// Read on every save to choose between dated storage and single-value storage.
    /// </summary>
    private ReportType _reportType;
    
    /// <summary>
    /// Name given to a migrated preset whose legacy name is null or empty.
    /// </summary>
    public const string MigratedPresetFallbackName = "Standard";

    /// <summary>
    /// A read-only wrapper over the live list, so later additions show through it.
    /// </summary>
    public IReadOnlyList<Preset> Presets => _presets.AsReadOnly();

    public ReportId ReportId { get; }
    public TenantId TenantId { get; }
    private List<Preset> _presets = [];
    public List<DomainEvent> DomainEvents { get; set; } = [];

    private ReportPresetsCollection()
    {

    }
    private ReportPresetsCollection(
        ReportId id,
        List<Preset> presetsInfo,
        TenantId tenantId,
        ReportType reportType)
    {
        _id = Guid.NewGuid();
        ReportId = id;
        _presets = presetsInfo;
        TenantId = tenantId;
        _reportType = reportType;
    }
    public void SaveNewPresetValue(PresetId presetId, PresetValue presetValue)
    {
        // The rule check comes before First, which throws InvalidOperationException when no preset
        // has the id.
        BusinesRuleExtension.Check(new PresetInfoMustContainPresetIdRule(_presets, presetId));

        _presets.First(x => x.PresetId == presetId).SavePresetValue(ReportId, TenantId, _reportType, presetValue);
    }
    
    public void SetReportType(ReportType reportType)
    {
        _reportType = reportType;
    }
    /// <summary>
    /// No checks run here, so the caller decides the id and the default status.
    /// </summary>
    public void AddPreset(Preset preset)
    {
        _presets.Add(preset);
    }

    /// <summary>
    /// Adds a <see cref="ReportPreset"/> built from migrated LegacyServer data.
    /// When no default preset exists yet, a default legacy preset becomes the default;
    /// every other one keeps the legacy name, made unique.
    /// </summary>
    public Preset AddMigratedPreset(PresetId presetId, LocalizedString name, bool isDefault)
    {
        // A legacy default becomes a fresh CreateDefault preset with a new random id and an empty
        // name, and the given presetId and name are dropped. A second legacy default falls through
        // and becomes a named preset.
        if (isDefault && !_presets.Any(x => x.IsDefault))
        {
            var defaultPreset = ReportPreset.CreateDefault();
            _presets.Add(defaultPreset);
            return defaultPreset;
        }

        // An empty name falls back to "Standard".
        var presetName = (name == null || name == LocalizedString.Empty)
            ? LocalizedString.Of(MigratedPresetFallbackName)
            : name;

        var preset = ReportPreset.Create(presetId, MakeNameUnique(presetName));
        _presets.Add(preset);
        return preset;
    }

    /// <summary>
    /// Appends " (2)", " (3)" and so on until no preset has that name. With "Standard" and
    /// "Standard (2)" already taken, the result is "Standard (3)".
    /// </summary>
    private LocalizedString MakeNameUnique(LocalizedString name)
    {
        var candidate = name;
        var number = 2;
        // Each try appends to the original name, not to the last candidate, so suffixes never
        // stack.
        while (_presets.Any(x => x.Name == candidate))
        {
            candidate = name + LocalizedString.Of($" ({number})");
            number++;
        }

        return candidate;
    }

    public void RemovePreset(PresetId presetId)
    {
        BusinesRuleExtension.Check(new PresetInfoMustContainPresetIdRule(_presets, presetId));

        _presets.Remove(_presets.First(x => x.PresetId == presetId));
        // The event is recorded only after the preset was found and removed.
        DomainEvents.Add(new ReportPresetRemovedDomainEvent(presetId));
    }
    public void RenamePreset(PresetId presetId, LocalizedString newName)
    {
        BusinesRuleExtension.Check(new NameCannotBeEmptyRule(newName));
        BusinesRuleExtension.Check(new PresetInfoMustContainPresetIdRule(_presets, presetId));

        var preset = _presets.First(x => x.PresetId == presetId);
        // Rename is skipped when the name is unchanged.
        if (preset.Name != newName)
        {
            preset.Rename(newName);
        }
    }
    public void SaveDefaultValue(PresetValue value)
    {
        // Takes the first preset with IsDefault, of any subclass.
        var defaultReportPreset = _presets.FirstOrDefault(o => o.IsDefault);
        if (defaultReportPreset == null)
        {
            defaultReportPreset = ReportPreset.CreateDefault();
            // The value is saved before the preset joins the list, so the new default is added
            // already holding it.
            defaultReportPreset.SavePresetValue(ReportId, TenantId, _reportType, value);
            _presets.Add(defaultReportPreset);
        }
        else
        {
            defaultReportPreset.SavePresetValue(ReportId, TenantId, _reportType, value);
        }
    }
    public void SaveDefaultValueFromPreset(PresetId presetId)
    {
        // An unknown id is ignored, unlike SaveNewPresetValue, RemovePreset and RenamePreset,
        // which check the rule.
        var preset = _presets.FirstOrDefault(o => o.PresetId == presetId);
        if (preset == null)
        {
            return;
        }

        // Looks only at ReportPreset defaults, because OverwriteFrom(preset, ReportType) exists
        // only on ReportPreset.
        var defaultReportPreset = _presets.OfType<ReportPreset>().FirstOrDefault(o => o.IsDefault);
        if (defaultReportPreset == null)
        {
            defaultReportPreset = ReportPreset.CreateDefault();
            _presets.Add(defaultReportPreset);
        }

        // Source values are cloned, so later edits to the source preset leave the default
        // unchanged.
        defaultReportPreset.OverwriteFrom(preset, _reportType);
    }
    public static ReportPresetsCollection Create(
        ReportId id,
        TenantId tenantId,
        Preset preset,
        ReportType reportType)
    {
        var presets = new List<Preset>
        {
            preset
        };
        // The collection starts with the given preset as its only one.
        return new ReportPresetsCollection(id, presets, tenantId, reportType);
    }
    public static ReportPresetsCollection CreateDefault(ReportId reportId, TenantId tenantId, ReportType reportType)
    {
        // Starts empty. A default preset appears on the first SaveDefaultValue or
        // SaveDefaultValueFromPreset call, or on a default AddMigratedPreset.
        return new ReportPresetsCollection(reportId, [], tenantId, reportType);
    }
}

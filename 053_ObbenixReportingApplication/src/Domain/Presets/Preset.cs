/*
 * Keeps a named preset's list of dated values and decides how saved or copied values replace the
 * ones already there. SavePresetValue either keeps one value per ValidFromDate or, for report
 * types with a single preset, keeps only the value just saved. OverwriteFrom replaces the whole
 * list with clones of another preset's values, or with the clone of its newest one, and then calls
 * EnsureSingleRecord. Subclasses change the private list through AddImportedValue, OverwriteFrom
 * and SavePresetValue. Kind comes from the runtime type and throws for any subclass other than
 * ReportPreset or ReportJobPreset.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.Rules;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets;

/// <summary>
/// Виды предустановок:
/// <list type="number">
/// <item>Preset отчета - ReportPreset</item>
/// <item>Preset задания - ReportJobPreset</item>
/// </list>
/// </summary>
public abstract class Preset
{
    /// <summary>
    /// OverwriteFrom fills this with clones, so later edits to the source preset's values do not
    /// reach this one.
    /// </summary>
    private readonly List<PresetValue> _presetValues;

    /// <summary>
    /// Not mapped to storage, and worked out again on each read.
    /// </summary>
    [NotMapped]
    public PresetKind Kind =>
        this switch
        {
            ReportPreset _ => PresetKind.Report,
            ReportJobPreset _ => PresetKind.Job,
            _ => throw new InvalidOperationException("Unknown preset type.")
        };

    public PresetId PresetId { get; }
    public LocalizedString Name { get; private set; }
    /// <summary>
    /// Признак пресета по умолчанию
    /// </summary>
    public bool IsDefault { get; }

    /// <summary>
    /// A new preset has no values until SavePresetValue, AddImportedValue or OverwriteFrom adds
    /// some.
    /// </summary>
    protected Preset(PresetId presetId, LocalizedString name, bool isDefault)
    {
        PresetId = presetId;
        Name = name;
        IsDefault = isDefault;
        _presetValues = [];
    }

    /// <summary>
    /// Adds the value as given, with no date or single-value handling, so an import can leave
    /// several values even on a single-preset report type.
    /// </summary>
    protected void AddImportedValue(PresetValue value)
    {
        _presetValues.Add(value);
    }

    /// <summary>
    /// Name is assigned only after the same NameCannotBeEmptyRule check that ReportPreset.Create
    /// and ReportPresetsCollection.RenamePreset run.
    /// </summary>
    public void Rename(LocalizedString name)
    {
        BusinesRuleExtension.Check(new NameCannotBeEmptyRule(name));
        Name = name;
    }
    // Overwrites the current preset's values from the source preset.
    protected virtual void OverwriteFrom(Preset preset, bool hasSinglePreset)
    {
        // The clear runs first, so none of this preset's own values survive, even when the source
        // has none.
        _presetValues.Clear();

        if (!hasSinglePreset)
        {
            foreach (var otherValue in preset._presetValues)
            {
                _presetValues.Add(otherValue.Clone());
            }
        }
        else
        {
            // In single mode only the source value with the newest ValidFromDate is cloned. Of
            // three source values, just the newest one is copied.
            var latestValue = preset._presetValues
                .OrderByDescending(v => v.ValidFromDate.Value)
                .FirstOrDefault();

            // An empty source leaves this preset with no values.
            if (latestValue != null)
            {
                _presetValues.Add(latestValue.Clone());
            }
        }
        EnsureSingleRecord(hasSinglePreset);
    }
    public void SavePresetValue(ReportId reportId, TenantId tenantId, ReportType reportType, PresetValue presetValue)
    {
        // Switch depending on whether the report type supports a single preset
        if (!reportType.HasSinglePreset)
        {
            // A saved value replaces the first existing value whose ValidFromDate is == to its
            // date and is then appended, so the list is in save order, not date order.
            var valueWithSameDate = _presetValues.FirstOrDefault(o => o.ValidFromDate == presetValue.ValidFromDate);
            if (valueWithSameDate != null)
            {
                _presetValues.Remove(valueWithSameDate);
            }

            _presetValues.Add(presetValue);
        }
        else
        {
            // In single mode the first existing value is dropped whatever its date, and then the
            // new one is appended.
            var valueWithoutDate = _presetValues.FirstOrDefault();
            if (valueWithoutDate != null)
            {
                _presetValues.Remove(valueWithoutDate);
            }

            // Add new PresetValue
            _presetValues.Add(presetValue);

            // Removing one value earlier is not enough when several were stored. Three stored
            // values, minus one, plus the new one, make three, and RemoveRange(0, 2) leaves only
            // the new value.
            if (_presetValues.Count > 1)
            {
                // Remove all values except the last one
                _presetValues.RemoveRange(0, _presetValues.Count - 1);
            }
        }
    }

    /// <summary>
    /// Garantees that if report has only one preset it will have only one record
    /// </summary>
    private void EnsureSingleRecord(bool hasSinglePreset)
    {
        // Keeps only the value with the newest ValidFromDate. OrderByDescending is a stable sort,
        // so on equal dates the value earlier in the list wins.
        if (hasSinglePreset && _presetValues.Count > 1)
        {
            var presentToKeep = _presetValues
                .OrderByDescending(v => v.ValidFromDate.Value)
                .First();
            _presetValues.Clear();
            _presetValues.Add(presentToKeep);
        }
    }

    /// <summary>
    /// Each subclass returns a copy under a new random PresetId, with cloned values.
    /// </summary>
    public abstract Preset Clone();
}

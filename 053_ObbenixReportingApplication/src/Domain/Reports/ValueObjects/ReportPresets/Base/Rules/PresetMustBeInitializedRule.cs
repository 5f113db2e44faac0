/*
 * A business rule checked before saved presets are merged: it counts as broken until Reset has
 * stored a PresetsContext on the presets.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base.Rules;

internal class PresetMustBeInitializedRule: IBusinessRule
{
    private PresetsContext? _presetsContext;
    public PresetMustBeInitializedRule(PresetsContext? presetsContext)
    {
        _presetsContext = presetsContext;
    }

    public string Message => "Preset temaplte must be initialized.";

    /// <summary>
    /// Broken only while the context is null.
    /// </summary>
    public bool IsBroken() => _presetsContext == null;
}

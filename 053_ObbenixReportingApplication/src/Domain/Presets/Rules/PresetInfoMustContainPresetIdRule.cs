/*
 * Business rule that is broken when no preset in the list has the given PresetId. It holds the
 * list by reference, so IsBroken reads the list as it is when called. ReportPresetsCollection
 * checks it before each First lookup by id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets.Rules;

public class PresetInfoMustContainPresetIdRule : IBusinessRule
{
    private List<Preset> _presetsInfo;
    private PresetId _presetId;

    public PresetInfoMustContainPresetIdRule(List<Preset> presetsInfo, PresetId presetId)
    {
        _presetsInfo = presetsInfo;
        _presetId = presetId;
    }

    public string Message => "PresetInfo must contain presetId";
    public bool IsBroken()
    {
        return !_presetsInfo.Any(x => x.PresetId == _presetId);
    }
}

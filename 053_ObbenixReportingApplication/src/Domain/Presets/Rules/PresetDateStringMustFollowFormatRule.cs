/*
 * Business rule that is broken when DateMappingService.CanParse rejects the string.
 * PresetDate.Of(string) checks it before calling Parse on the same text.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Presets.Rules;

public class PresetDateStringMustFollowFormatRule : IBusinessRule
{
    private string _value;

    public PresetDateStringMustFollowFormatRule(string value)
    {
        _value = value;
    }
    public string Message => "PresetDateString must follow format rule";

    public bool IsBroken()
    {
        return !DateMappingService.CanParse(_value);
    }
}

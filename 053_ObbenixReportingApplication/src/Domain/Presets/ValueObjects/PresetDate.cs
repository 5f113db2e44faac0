/*
 * Wraps the DateTime from which a preset value applies. Of(string) checks the text with
 * PresetDateStringMustFollowFormatRule before DateMappingService.Parse reads it. GetStringValue
 * formats the date back through DateMappingService.ToString.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Presets.Rules;

namespace Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

public class PresetDate : ValueObject
{
    private DateTime _value;
    public PresetDate(DateTime value)
    {
        _value = value;
    }
    public DateTime Value => _value;
    public string GetStringValue()
    {
        return DateMappingService.ToString(_value);
    }
    public static PresetDate Of(DateTime value)
    {
        return new PresetDate(value);
    }
    public static PresetDate Of(string value)
    {
        BusinesRuleExtension.Check(new PresetDateStringMustFollowFormatRule(value));
        var date = DateMappingService.Parse(value);
        return new PresetDate(date);
    }
}

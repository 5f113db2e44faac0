/*
 * Business rule that is broken when the dictionary has no entries. PresetValue.Create applies it
 * to the incoming bag's values.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Presets.Rules;

public class ValueCannotBeEmpty : IBusinessRule
{
    private IDictionary<string, object> _value;

    public ValueCannotBeEmpty(IDictionary<string, object> value)
    {
        _value = value;
    }
    public string Message => "Value сan not be empty";
    public bool IsBroken()
    {
        return _value.Count == 0;
    }
}

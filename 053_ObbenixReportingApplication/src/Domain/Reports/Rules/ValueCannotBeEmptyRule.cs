/*
 * A business rule that is broken when the localized value equals LocalizedString.Empty, judged by
 * that type's == operator.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Domain.Reports.Rules;

public class ValueCannotBeEmptyRule : IBusinessRule
{
    private LocalizedString _value;

    public ValueCannotBeEmptyRule(LocalizedString value)
    {
        _value = value;
    }
    public string Message { get => "Value сan not be empty"; }

    public bool IsBroken()
    {
        return _value == LocalizedString.Empty;
    }
}

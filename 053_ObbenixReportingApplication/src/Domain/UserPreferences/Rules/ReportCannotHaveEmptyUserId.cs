/*
 * Business rule that is broken when the given user id equals UserId.Empty; each preference factory
 * in this document checks it last.
 */
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class ReportCannotHaveEmptyUserId:IBusinessRule
{
    private readonly UserId _value;

    public ReportCannotHaveEmptyUserId(UserId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == UserId.Empty;
    }
}

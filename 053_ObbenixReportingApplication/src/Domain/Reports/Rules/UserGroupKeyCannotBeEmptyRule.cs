/*
 * A business rule that is broken when the key's Value is null, empty, or made only of whitespace.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.Rules;

public class UserGroupKeyCannotBeEmptyRule : IBusinessRule
{
    private readonly UserGroupKey _key;

    public UserGroupKeyCannotBeEmptyRule(UserGroupKey key)
    {
        _key = key;
    }
    public string Message { get => "User group key must not be empty"; }

    public bool IsBroken()
    {
        return string.IsNullOrWhiteSpace(_key.Value);
    }
}

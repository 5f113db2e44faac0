/*
 * String-valued user group key; Of turns null, empty or whitespace-only input into Empty, while
 * the public constructor stores its argument unchanged.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Common.ValueObjects;

public class UserGroupKey : ValueObject
{
    public static UserGroupKey Empty { get; } = new(string.Empty);

    public static UserGroupKey Of(string value) => string.IsNullOrWhiteSpace(value) ? Empty : new UserGroupKey(value);

    public UserGroupKey(string value) => Value = value;

    public string Value { get; }
}

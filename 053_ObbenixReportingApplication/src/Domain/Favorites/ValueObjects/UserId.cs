/*
 * Wraps a string user identifier. Of accepts any string without checks, and Empty is one shared
 * static instance.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;

public class UserId : ValueObject
{
    public static UserId Of(string value) => new(value);

    public static UserId Empty { get; } = new(string.Empty);

    private UserId(string value) => Value = value;

    public string Value { get; }
}

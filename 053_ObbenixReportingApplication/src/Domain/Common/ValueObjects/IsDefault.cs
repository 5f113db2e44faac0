/*
 * Boolean flag with exactly two shared instances: Of(true) returns Default and Of(false) returns
 * Custom, and the private constructor allows no others.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Common.ValueObjects;

public class IsDefault : ValueObject
{
    public static IsDefault Default { get; } = new IsDefault(true);

    public static IsDefault Custom { get; } = new IsDefault(false);

    public static IsDefault Of(bool value) => value ? Default : Custom;

    private IsDefault(bool value)
    {
        Value = value;
    }

    public bool Value { get; }
}

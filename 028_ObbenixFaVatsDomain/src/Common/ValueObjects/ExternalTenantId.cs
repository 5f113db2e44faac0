/*
 * Wraps a Guid as a ValueObject. Empty holds Guid.Empty, and Of builds a new wrapper for any
 * value.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public class ExternalTenantId(Guid value) : ValueObject
{
    public static ExternalTenantId Empty { get; } = new ExternalTenantId(Guid.Empty);

    public static ExternalTenantId Of(Guid value)
    {
        return new(value);
    }

    public Guid Value { get; } = value;
}

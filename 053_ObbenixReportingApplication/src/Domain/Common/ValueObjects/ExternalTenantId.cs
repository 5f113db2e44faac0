/*
 * Guid-wrapping external tenant identifier; unlike AttachmentId.Of, Of takes a non-null Guid and
 * always creates a new instance.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Common.ValueObjects;

public class ExternalTenantId : ValueObject
{
    public static ExternalTenantId Empty { get; } = new(Guid.Empty);

    public static ExternalTenantId Of(Guid value) => new(value);

    public ExternalTenantId(Guid value) => Value = value;

    public Guid Value { get; }
}

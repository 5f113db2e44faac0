/*
 * Holds a tenant id on ValueObject; Empty is -1, unlike PartyInfo, where every id up to 0 counts
 * as empty.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public class TenantId : ValueObject
{
    public static TenantId Of(int value) => new(value);

    public TenantId(int value)
    {
        Value = value;
    }

    public int Value { get; }

    public static TenantId Empty { get; } = new(-1);
}

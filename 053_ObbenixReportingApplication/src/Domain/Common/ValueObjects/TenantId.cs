/*
 * Integer tenant identifier; Empty uses -1 rather than 0, and Of wraps any int without checking
 * its range.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Common.ValueObjects;

public class TenantId : ValueObject
{
    public static TenantId Empty { get; } = new TenantId(-1);

    public static TenantId Of(int value) => new(value);

    public TenantId(int value) => Value = value;

    public int Value { get; }
}
